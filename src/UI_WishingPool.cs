/*
 * Shows the given wishing pool object's name in the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_WishingPool : MonoBehaviour
{
    public Text npcText;

    public void Show_WishingPool(ActiveObject_Base wishpoolnpc)
    {
        npcText.text = wishpoolnpc.name;
    }
}
