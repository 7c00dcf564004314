/*
 * Shows the current combat level on the pause panel when initialized.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Pause : MonoBehaviour
{
    public Text levelText;

    public void InitUI_Pause()
    {
        levelText.text = RuntimeDataManager.combatFieldData.curLevel.ToString();
    }
}
