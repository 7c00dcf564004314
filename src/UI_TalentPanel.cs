/*
 * Init_TalentPanel and Update_TalentPanel both write the player's current soul count into the
 * text.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_TalentPanel : MonoBehaviour
{
    public Text soulText;

    public void Init_TalentPanel()
    {
        Update_TalentPanel(false);
    }

    public void Update_TalentPanel(bool isOpen)
    {
        soulText.text = RuntimeDataManager.worldData.curMainPlayerSoul.ToString();
    }
}
