/*
 * Each public method shows the text of one fixed tutorial step in the frame, looked up by its key
 * in the language table through ShowTutorialText.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Tutorial_TextFrame : MonoBehaviour
{
    public Text frameText;

    public void UpdateUI_TextFrame_Tutorial01()
    {
        ShowTutorialText("uiText_Tutorial_01");
    }

    public void UpdateUI_TextFrame_Tutorial02()
    {
        ShowTutorialText("uiText_Tutorial_02");
    }

    public void UpdateUI_TextFrame_Tutorial03()
    {
        ShowTutorialText("uiText_Tutorial_03");
    }

    public void UpdateUI_TextFrame_Tutorial04()
    {
        ShowTutorialText("uiText_Tutorial_04");
    }

    public void UpdateUI_TextFrame_Tutorial06()
    {
        ShowTutorialText("uiText_Tutorial_06");
    }

    /// <summary>
    /// A key that is absent from the table is shown as it is, so the frame would read
    /// uiText_Tutorial_03.
    /// </summary>
    void ShowTutorialText(string key)
    {
        frameText.text = StaticDataManager.languageLib.GetLanaguage(key);
    }
}
