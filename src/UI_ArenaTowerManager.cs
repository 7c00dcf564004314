/*
 * Shows the arena tower ticket count, the countdown to the next ticket, the start button and the
 * best record for the current difficulty. UpdateUI_ArenaTowerManager recalculates tickets first,
 * then shows one of three states: tickets full, disconnected, or counting down. The countdown is a
 * chain of coroutines. Each one displays the remaining time, waits one real second, then either
 * starts the next with one second less or refreshes the whole panel. OnDisable stops the chain.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UI_ArenaTowerManager : MonoBehaviour
{
    public Text curTicketText;
    public GameObject nextTicketCooldownTextPanel;
    public Text nextTicketCooldownText;

    public GameObject disconnectHintGO;//离线时提示 可以进入

    public GameObject startBTNGO;

    public Text topLayerText;
    public Text topEnemyCountText;

    public GameObject rulePanel;

    void OnDisable()
    {
        // This stops any pending countdown; it resumes only when UpdateUI_ArenaTowerManager runs
        // again.
        this.StopAllCoroutines();
    }

    public void UpdateUI_ArenaTowerManager()
    {
        //--刷新票数
        TimeManager.instance.RecalculateArenaTower();

        curTicketText.text = RuntimeDataManager.arenaTowerData.curTicket + " / " + Config.ARENATOWER_TICKET_MAX;

        if (RuntimeDataManager.arenaTowerData.curTicket < Config.ARENATOWER_TICKET_MAX)
        {
            if(TimeManager.isDisconnet)
            {
                disconnectHintGO.gameObject.SetActive(true);
                nextTicketCooldownTextPanel.gameObject.SetActive(false);
            }
            else
            {
                disconnectHintGO.gameObject.SetActive(false);
                nextTicketCooldownTextPanel.gameObject.SetActive(true);

                double timeDif = TimeManager.GetArenaTowerTicketTimeDif();

                // The extra second delays the refresh until the ticket time has passed. For
                // example, 59.4 starts the chain at 60.4 and counts down to 0.4; after that last
                // wait the panel refreshes.
                this.StartCoroutine(UpdateEverySec(timeDif + 1f));

            }

           
        }
        else
        {
            nextTicketCooldownTextPanel.gameObject.SetActive(false);
            disconnectHintGO.gameObject.SetActive(false);
        }

        // The start button appears only while at least one ticket remains.
        startBTNGO.gameObject.SetActive(RuntimeDataManager.arenaTowerData.curTicket > 0);


        if (RuntimeDataManager.worldData.curDifficuty == EnumDefine.ENUM_Difficuty.Normal)
        {
            // The stored layer is shown one higher, so a stored 4 displays as 5.
            topLayerText.text = (RuntimeDataManager.arenaTowerData.maxLayer + 1).ToString();
            topEnemyCountText.text = RuntimeDataManager.arenaTowerData.maxEnemyCount.ToString();
        }
        else
        {
            topLayerText.text = (RuntimeDataManager.arenaTowerData.maxLayer_Hard + 1).ToString();
            topEnemyCountText.text = RuntimeDataManager.arenaTowerData.maxEnemyCount_Hard.ToString();
        }


        //-规则
        rulePanel.gameObject.SetActive(false);

    }

    /// <summary>
    /// Each call handles one tick and ends after starting its successor, so at most one wait per
    /// chain is pending at a time.
    /// </summary>
    IEnumerator UpdateEverySec(double curCountdownTimer)
    {
        string countdownContent = string.Format(StaticDataManager.languageLib.GetLanaguage("uiText_ArenaTower_NextTicket"), TimeManager.FormatTimeBySec(curCountdownTimer));
        nextTicketCooldownText.text = countdownContent;


        yield return new WaitForSecondsRealtime(1f);


        // Above one second the chain continues; otherwise the panel refreshes, which recalculates
        // tickets and may start a new chain.
        if (curCountdownTimer > 1f)
        {
            curCountdownTimer--;
            this.StartCoroutine(UpdateEverySec(curCountdownTimer));
        }
        else
        {
            UpdateUI_ArenaTowerManager();
        }

    }


    //---回调-------
    public void OnBTNCallback_StartArenaTower()
    {
        //--票-1 
        RuntimeDataManager.arenaTowerData.SubTicket();
 
        // The ticket is spent before the restart begins.
        GameStarter.instance.RestartGameForArenaTower(true);
    }


    public void OnBTNCallback_Close()
    {
        UIManager.instance.ShowUI_CombatField();
        // Player input is restored when the panel is left for the combat view.
        PlayerInput.EnableInput();

    }

    public void OnBTNCallback_ShowRule()
    {
        SoundCue.PlayPrefabAndDestroy("SFX/SFX_UI_General_Click");
        rulePanel.gameObject.SetActive(true);
    }
    public void OnBTNCallback_HideRule()
    {
        SoundCue.PlayPrefabAndDestroy("SFX/SFX_UI_General_Close");
        rulePanel.gameObject.SetActive(false);
    }

}
