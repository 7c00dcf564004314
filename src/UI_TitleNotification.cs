/*
 * Shows notification text on the title screen. The static check reads isShowed from
 * UIManager.instance.titleNotificationPanel, so only that panel's showings count.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_TitleNotification : MonoBehaviour
{
    public Text notificationText;
    bool isShowed = false;

    /// <summary>
    /// The regular notification shows once a launch.
    /// </summary>
    public static bool IsShowTitleNotification()
    {
        return !UIManager.instance.titleNotificationPanel.isShowed;
    }

    public void ShowTitleNotification()
    {
        isShowed = true;
        ShowTitleNotificationByString(StaticDataManager.languageLib.GetLanaguage("uiText_TitleNotification"));
    }

    /// <summary>
    /// Text passed in here leaves isShowed unchanged, so it does not count as the regular
    /// notification.
    /// </summary>
    public void ShowTitleNotificationByString(string text)
    {
        notificationText.text = text;
    }
}
