/*
 * Shows the player's current soul count when the wheel opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_WheelLottery : MonoBehaviour
{
    public Text soulText;

    public void Init_WheelLottery()
    {
        soulText.text = RuntimeDataManager.worldData.curMainPlayerSoul.ToString();
    }
}
