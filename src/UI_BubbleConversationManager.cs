using UnityEngine;
using UnityEngine.UI;

public class UI_BubbleConversationManager : MonoBehaviour
{
    /// <summary>
    /// A bubble with the text over the role, gone after showTime seconds.
    /// </summary>
    public void AddBubbleForRole(CombatRole role, string text, float width, float showTime)
    {
        GameObject bubble = new GameObject("Bubble_" + role.name);
        bubble.transform.SetParent(transform);
        bubble.transform.position = role.transform.position;
        bubble.AddComponent<Text>().text = text;
        bubble.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 100);
        Destroy(bubble, showTime);
    }
}
