using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the product; no payment is made from here.
/// </summary>
public class UI_PurchasePanel : MonoBehaviour
{
    public Text productText;

    public void OnBuyItem(StaticData_ProductItem productData)
    {
        productText.text = productData.productName + " " + productData.price;
    }
}
