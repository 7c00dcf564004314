/*
 * Shows the combat field's current level on the loading screen when initialized.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Loading : MonoBehaviour
{
    public Text levelText;

    public void InitLoading()
    {
        levelText.text = RuntimeDataManager.combatFieldData.curLevel.ToString();
    }
}
