/*
 * Shows the name of the role data passed in as the boss.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ShowBoss : MonoBehaviour
{
    public Text bossNameText;

    public void UpdateShowBoss(StaticData_RoleItem bossData)
    {
        bossNameText.text = bossData.name;
    }
}
