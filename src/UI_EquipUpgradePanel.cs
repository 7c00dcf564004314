/*
 * Opening the panel shows how many entries the unlocked equipment list holds.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_EquipUpgradePanel : MonoBehaviour
{
    public Text unlockedCountText;

    public void OpenEquipUpgradePanel()
    {
        unlockedCountText.text = RuntimeDataManager.equipData.unlockedEquipList.Count.ToString();
    }
}
