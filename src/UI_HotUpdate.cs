using UnityEngine;

public class UI_HotUpdate : MonoBehaviour
{
    public bool isTest = false;

    /// <summary>
    /// There is no patch server here, so it goes on to login at once.
    /// </summary>
    public void InitUI_HotUpdate(bool isTest)
    {
        this.isTest = isTest;
        UIManager.instance.ShowUI_Login();
    }
}
