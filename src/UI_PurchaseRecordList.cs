/*
 * Shows a fixed localized label; no purchase records are read here.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_PurchaseRecordList : MonoBehaviour
{
    public Text recordText;

    public void ShowPurchasedRecord()
    {
        recordText.text = StaticDataManager.languageLib.GetLanaguage("uiText_PurchaseRecord");
    }
}
