/*
 * Shows the localized test-play reward text; no reward is granted here.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_TestPlayReward : MonoBehaviour
{
    public Text rewardText;

    public void ShowTestPlayReward()
    {
        rewardText.text = StaticDataManager.languageLib.GetLanaguage("uiText_TestPlayReward");
    }
}
