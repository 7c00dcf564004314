using UnityEngine;
using UnityEngine.UI;

public class UI_AchievementManager : MonoBehaviour
{
    public Text countText;

    /// <summary>
    /// The count of unlocked achievements, or of daily missions when isShowAchievement is false.
    /// </summary>
    public void UpdateUI_Achievement(bool isShowAchievement)
    {
        int count = isShowAchievement ? RuntimeDataManager.achievementData.unlockedAchievementList.Count
            : System.Array.FindAll(RuntimeDataManager.dailyMissionData.dailyMissionList, m => m != null).Length;
        countText.text = count.ToString();
    }
}
