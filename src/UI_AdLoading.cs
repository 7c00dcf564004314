/*
 * Shows the given active object's name as the ad-loading text.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_AdLoading : MonoBehaviour
{
    public Text objectText;

    public void Init_ADLoading(ActiveObject_Base activeObj)
    {
        objectText.text = activeObj.name;
    }
}
