/*
 * Shows the number of unlocked passives each time the update method runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_PassiveUpgradePanel : MonoBehaviour
{
    public Text unlockedCountText;

    public void Update_PassiveUpgradePanel()
    {
        unlockedCountText.text = RuntimeDataManager.passiveData.unlockedPassiveList.Count.ToString();
    }
}
