/*
 * Shows how many entries the resource list holds when the crafter opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ItemCrafter_Manager : MonoBehaviour
{
    public Text resourceCountText;

    public void Init_ItemCrafter()
    {
        resourceCountText.text = RuntimeDataManager.resouceItemData.resourceList.Count.ToString();
    }
}
