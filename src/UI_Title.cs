/*
 * Shows the soul count on the title and holds the gift code panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Title : MonoBehaviour
{
    public Text soulText;
    public UI_GiftCode giftCodePanel;

    public void InitTitlePanel()
    {
        soulText.text = RuntimeDataManager.worldData.curMainPlayerSoul.ToString();
    }
}
