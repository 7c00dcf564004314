/*
 * Writes the saved current difficulty into the text each time Init_UI_Difficulty runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Difficulty : MonoBehaviour
{
    public Text difficultyText;

    public void Init_UI_Difficulty()
    {
        difficultyText.text = RuntimeDataManager.worldData.curDifficuty.ToString();
    }
}
