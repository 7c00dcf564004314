/*
 * Shows the name of the first entry in the role table, so that table must not be empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_MonsterLib_Manager : MonoBehaviour
{
    public Text bossNameText;

    public void Init_UIMonsterLib()
    {
        bossNameText.text = StaticDataManager.roleLib.roleList[0].name;
    }
}
