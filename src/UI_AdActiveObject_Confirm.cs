/*
 * A confirm dialog offers the player two ways to get a yes or no result: watching an ad or paying
 * soul. The result goes to a stored bool callback. Init_AdActiveObject_Confirm must run first: it
 * stores the player, the price and the callback, and shows the confirm view. Watching an ad
 * freezes input, time scale and music, and swaps in a loading view. OnVungleAdFinished is reached
 * from the ad callback, the close button or the Update timeout; it restores that state, reports
 * the result and clears the callback through DisposeUI_AdActiveObject_Confirm.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_AdActiveObject_Confirm : MonoBehaviour
{
    public GameObject confirmRoot;
    public GameObject loadingRoot;
    public Text soulPriceText;

    public GameObject adEnableGO;
    public GameObject adDisableGO;

    private int soulPrice;//灵魂价格
    private CombatRole_Player activePlayer;
    private System.Action<bool> resultCallback;


    /// <summary>
    /// The loading view may stay up this many seconds before the ad counts as failed;
    /// curLoadingDelay counts down from it.
    /// </summary>
    private float loadingADDelay = 10f;
    private float curLoadingDelay = 10f;

    void Update()
    {
        if (loadingRoot.activeInHierarchy && curLoadingDelay > 0)
        {
            // Unscaled time keeps the countdown independent of the time scale, which
            // ONBTNCallback_WatchAD sets to 0.
            curLoadingDelay -= Time.unscaledDeltaTime;
            // This fires once per loading view: after going negative, the outer curLoadingDelay >
            // 0 check stops the countdown until ShowLoadingAD resets it to 10.
            if (curLoadingDelay < 0)
            {
                OnVungleAdFinished(false);

            }
        }
    }

    public void Init_AdActiveObject_Confirm(CombatRole_Player player, int price, System.Action<bool> resultcb)
    {
        activePlayer = player;
        soulPrice = price;
        resultCallback = resultcb;

        confirmRoot.SetActive(true);
        loadingRoot.SetActive(false);
        soulPriceText.text = soulPrice.ToString();

        // Exactly one of the two objects is active, chosen by whether an ad is currently
        // available.
        adEnableGO.SetActive(VungleInit.IsAdOK());
        adDisableGO.SetActive(!VungleInit.IsAdOK());
    }

    //-------回调
    public void ONBTNCallback_WatchAD()
    {
        VungleInit.DisplayAd(OnVungleAdFinished);

        PlayerInput.DisableInput();
        // Input and time stay frozen until OnVungleAdFinished restores them, whether the ad
        // finishes, fails or times out.
        TimeManager.SetTimeScale(0);

        BGMManager.instance.FadeBGM(0f, 0.2f);

        ShowLoadingAD();
        // HideLoadingAD removes itself on the first ad start, and DisposeUI_AdActiveObject_Confirm
        // removes it again if the ad finishes or times out without starting.
        Vungle.onAdStartedEvent += HideLoadingAD;


        SoundCue.PlayPrefabAndDestroy("SFX/SFX_UI_General_Click");
    }

    public void ONBTNCallback_PaySoul()
    {
        // With soul 30 and price 50, nothing is deducted and the callback receives false.
        bool isEnough = activePlayer.soul >= soulPrice;
        if (isEnough)
        {
            // The negative amount goes by RPC to all clients, so every peer applies the same
            // deduction.
            activePlayer.photonView.RPC("AdjustSoulNetwork", PhotonTargets.All, -soulPrice);
        }


        if (resultCallback != null)
        {
            resultCallback(isEnough);
        }
        DisposeUI_AdActiveObject_Confirm();
        UIManager.instance.ShowUI_CombatField();

        if (!isEnough)
        {
            UIManager.instance.combatfieldPanel.bubbleConversationManager.AddBubbleForRole(
                activePlayer,
                StaticDataManager.languageLib.GetLanaguage("uiText_System_NotEnoughSoul"),
                500,
                2f);
        }


        SoundCue.PlayPrefabAndDestroy("SFX/SFX_UI_General_Click");
    }

    public void ONBTNCallback_Close()
    {
        // Closing is treated as an unwatched ad, so the callback gets false and input, time scale
        // and music are restored.
        OnVungleAdFinished(false);

         SoundCue.PlayPrefabAndDestroy("SFX/SFX_UI_General_Close");

    }


    /// <summary>
    /// The callback is invoked before disposal clears it, so it runs at most once per Init; a later
    /// call finds it null and only restores input, time and music.
    /// </summary>
    public void OnVungleAdFinished(bool isWatched)
    {
        Debug.Log("OnVungleAdFinshed :: " + isWatched);
        PlayerInput.EnableInput();
        TimeManager.SetTimeScale(1f);
        BGMManager.instance.FadeBGM(1f, 0.2f);

        UIManager.instance.ShowUI_CombatField();


        if (resultCallback != null)
        {
            resultCallback(isWatched);
        }
        DisposeUI_AdActiveObject_Confirm();
        UIManager.instance.ShowUI_CombatField();

    }

    //--总管---
    private void DisposeUI_AdActiveObject_Confirm()
    {
        soulPrice = 9999999;
        resultCallback = null;
        Vungle.onAdStartedEvent -= HideLoadingAD;
    }


    private void ShowLoadingAD()
    {
        confirmRoot.gameObject.SetActive(false);
        loadingRoot.gameObject.SetActive(true);
        // The timeout restarts each time the loading view is shown.
        curLoadingDelay = loadingADDelay;
    }
    private void HideLoadingAD()
    {
        Vungle.onAdStartedEvent -= HideLoadingAD;
        loadingRoot.gameObject.SetActive(false);
    }
}
