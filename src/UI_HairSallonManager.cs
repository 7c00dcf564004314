/*
 * Shows the player's soul count and whether hair is unlocked, each written only when its own
 * method is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_HairSallonManager : MonoBehaviour
{
    public Text soulText;
    public Text hairText;

    public void InitUI_HairSaloon()
    {
        soulText.text = RuntimeDataManager.worldData.curMainPlayerSoul.ToString();
    }

    public void Update_HairSaloon_Portrait()
    {
        hairText.text = RuntimeDataManager.worldData.isHairUnlocked.ToString();
    }
}
