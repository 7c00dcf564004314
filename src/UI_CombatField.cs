/*
 * Holds scene references to the parts of the combat screen for other code to reach. Its only
 * behavior of its own is turning on the victory panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_CombatField : MonoBehaviour
{
    public GameObject wavePanel;
    public Text waveText;
    public UI_CombatField_Input inputPanel;
    public GameObject missionGO;
    public Image missionFinishIcon;
    public UI_BubbleConversationManager bubbleConversationManager;
    public UI_BossInfo bossInfo;
    public GameObject victoryPanel;

    public void ShowVictoryPanel()
    {
        victoryPanel.SetActive(true);
    }
}
