/*
 * One panel serves both upload and download. ShowUploadSaveData sets the mode and title and clears
 * the result. The confirm button then calls the matching LormeRoSaveLoadUtils method, and
 * ShowResult or ShowDownloadResult writes the outcome.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_UploadSaveData : MonoBehaviour
{
    public Text titleText;
    public Text resultText;
    /// <summary>
    /// Stays in upload mode if confirm is pressed before ShowUploadSaveData has run.
    /// </summary>
    bool isUpload = true;

    public void ShowUploadSaveData(bool isUpload)
    {
        this.isUpload = isUpload;
        titleText.text = StaticDataManager.languageLib.GetLanaguage(isUpload ? "uiText_UploadSaveData" : "uiText_DownloadSaveData");
        resultText.text = string.Empty;
    }

    public void OnBTNCallback_Confirm()
    {
        if (isUpload)
        {
            LormeRoSaveLoadUtils.UploadSaveData();
        }
        else
        {
            LormeRoSaveLoadUtils.DownloadSaveData();
        }
    }

    /// <summary>
    /// On failure the message is shown as given; only success uses a localized text.
    /// </summary>
    public void ShowResult(bool isSuc, string msg)
    {
        resultText.text = isSuc ? StaticDataManager.languageLib.GetLanaguage("uiText_UploadSaveData_Suc") : msg;
    }

    public void ShowDownloadResult(bool isSuc, string msg)
    {
        resultText.text = isSuc ? StaticDataManager.languageLib.GetLanaguage("uiText_DownloadSaveData_Suc") : msg;
    }
}
