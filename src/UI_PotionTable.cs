/*
 * Shows the player's current soul count each time the table is updated.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_PotionTable : MonoBehaviour
{
    public Text soulText;

    public void Update_PotionTable()
    {
        soulText.text = RuntimeDataManager.worldData.curMainPlayerSoul.ToString();
    }
}
