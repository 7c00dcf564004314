/*
 * Shows the given donate object's name in the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Donate : MonoBehaviour
{
    public Text npcText;

    public void Update_Donate(ActiveObject_Donate donateNPC)
    {
        npcText.text = donateNPC.name;
    }
}
