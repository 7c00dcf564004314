/*
 * Shows only the given index as text, not any pack data.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_PromotionPack : MonoBehaviour
{
    public Text packText;

    public void UI_ShowPromotionPack(int showIdx)
    {
        packText.text = showIdx.ToString();
    }
}
