/*
 * Shows the localized win or lose text; a missing key appears as the key itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Finished : MonoBehaviour
{
    public Text resultText;

    public void Update_FinishedPanel(bool isWin)
    {
        resultText.text = StaticDataManager.languageLib.GetLanaguage(isWin ? "uiText_Finished_Win" : "uiText_Finished_Lose");
    }
}
