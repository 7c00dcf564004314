/*
 * Sends the typed code to LormeRoSaveLoadUtils and shows the outcome when either result method is
 * called. On success the returned data is appended to the localized text; on failure the message
 * is shown as given.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_GiftCode : MonoBehaviour
{
    public InputField codeInput;
    public Text resultText;

    public void OnBTNCallback_Submit()
    {
        LormeRoSaveLoadUtils.SubmitGiftCode(codeInput.text);
    }

    public void OnSubmitGiftCode_Suc(string data)
    {
        resultText.text = StaticDataManager.languageLib.GetLanaguage("uiText_GiftCode_Suc") + data;
    }

    public void OnSubmitGiftCode_Fail(string msg)
    {
        resultText.text = msg;
    }
}
