/*
 * Refreshes the store's soul text from the current world data.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Store : MonoBehaviour
{
    public Text soulText;

    public void Update_Store()
    {
        soulText.text = RuntimeDataManager.worldData.curMainPlayerSoul.ToString();
    }
}
