using UnityEngine;

public class UI_Login : MonoBehaviour
{
    /// <summary>
    /// The game has no sign-in: it goes on to the title.
    /// </summary>
    public void StartLogin()
    {
        UIManager.instance.ShowUI_Title();
    }
}
