/*
 * Tests the UI manager's screen switching, overlays, title notices, mission indicator, zone setup,
 * log viewer and two small helpers. Switchable lists the full-screen panels. AssertOnly checks
 * that only the given one is active and that the combat panel sits at x 0 only when it is the one
 * shown. Tests set runtime data, call a ShowUI method, then read the texts the panel filled in.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : GameTest
{
    MonoBehaviour[] Switchable()
    {
        // The combat panel is not in this list: it is shown or hidden by moving it, which
        // AssertOnly checks by position.
        return new MonoBehaviour[] { ui.hotUpdatePanel, ui.loginPanel, ui.titlePanel, ui.loadingPanel, ui.pasuePanel, ui.finishePanel, ui.talentPanel, ui.equipUpgradepanel, ui.adloadingPanel, ui.languagePanel, ui.multiPlayPanel, ui.wheelLotteryPanel, ui.showBossPanel, ui.adConfirmPanel, ui.monsterLibPanel, ui.passiveUpgradePanel, ui.rentPetPanel, ui.donatePanel, ui.storePanel, ui.itemCrafterPanel, ui.tutorialPanel, ui.wishingPoolPanel, ui.difficultyPanel, ui.potionTablePanel, ui.hairSaloonPanel, ui.achievementPanel, ui.textFramePanel, ui.arenaTowerPanel };
    }

    void AssertOnly(MonoBehaviour shown)
    {
        foreach (MonoBehaviour panel in Switchable())
        {
            // Holds only when the panel's active state matches whether it is the shown one; with
            // null shown, every panel must be inactive. The panel name marks which one failed.
            Assert.True(panel == shown == panel.gameObject.activeSelf, panel.name);
        }
        Vector2 combatPos = ui.combatfieldPanel.GetComponent<RectTransform>().anchoredPosition;
        // When another screen is shown, the combat panel is moved out to x 10000 instead of being
        // turned off.
        Assert.Equal(shown == ui.combatfieldPanel ? 0f : 10000f, combatPos.x);
    }

    [Fact]
    public void EachSwitcherShowsOnlyItsPanelAndRunsItsSetUp()
    {
        // Test mode is on so the log button can appear on the screens that offer it.
        Start(true);
        // Soul 42, level 7 and one passive give the panels values to show.
        RuntimeDataManager.worldData.curMainPlayerSoul = 42;
        RuntimeDataManager.combatFieldData.curLevel = 7;
        RuntimeDataManager.passiveData.UnlockPassive(1);
        GameObject npc = new GameObject("Npc");
        ActiveObject_Donate donate = npc.AddComponent<ActiveObject_Donate>();
        bool tutorialClosed = false;

        // The switches run one after another, so each one must also hide the panel shown before
        // it.
        ui.ShowUI_Talent(); AssertOnly(ui.talentPanel); Assert.Equal("42", ui.talentPanel.soulText.text);
        ui.ShowUI_EquipUpgrade(); AssertOnly(ui.equipUpgradepanel);
        ui.ShowUI_AdLoading(donate); AssertOnly(ui.adloadingPanel); Assert.Equal("Npc", ui.adloadingPanel.objectText.text);
        ui.ShowUI_Language(); AssertOnly(ui.languagePanel);
        ui.ShowUI_MultiPlay(); AssertOnly(ui.multiPlayPanel);
        ui.ShowUI_WheelLottery(); AssertOnly(ui.wheelLotteryPanel); Assert.Equal("42", ui.wheelLotteryPanel.soulText.text);
        ui.ShowUI_ShowBoss(StaticDataManager.roleLib.GetRoleItemById(9001)); AssertOnly(ui.showBossPanel); Assert.Equal("Skeleton King", ui.showBossPanel.bossNameText.text);
        ui.ShowUI_Finish(false); AssertOnly(ui.finishePanel); Assert.Equal("Defeat", ui.finishePanel.resultText.text);
        ui.ShowUI_MonsterLib(); AssertOnly(ui.monsterLibPanel); Assert.Equal("Skeleton King", ui.monsterLibPanel.bossNameText.text);
        ui.ShowUI_PassiveUpgrade(); AssertOnly(ui.passiveUpgradePanel); Assert.Equal("1", ui.passiveUpgradePanel.unlockedCountText.text);
        ui.ShowUI_RentPet(); AssertOnly(ui.rentPetPanel);
        ui.ShowUI_Donate(donate); AssertOnly(ui.donatePanel); Assert.Equal("Npc", ui.donatePanel.npcText.text);
        ui.ShowUI_Store(); AssertOnly(ui.storePanel); Assert.Equal("42", ui.storePanel.soulText.text);
        // Closing the tutorial must run the callback passed when it was opened.
        ui.ShowUI_Tutorial(() => tutorialClosed = true); AssertOnly(ui.tutorialPanel);
        ui.tutorialPanel.OnBTNCallback_Close(); Assert.True(tutorialClosed);
        ui.ShowUI_ItemCrafter(); AssertOnly(ui.itemCrafterPanel);
        ui.ShowUI_WishingPool(donate); AssertOnly(ui.wishingPoolPanel); Assert.Equal("Npc", ui.wishingPoolPanel.npcText.text);
        ui.ShowUI_Difficulty(); AssertOnly(ui.difficultyPanel); Assert.Equal("Normal", ui.difficultyPanel.difficultyText.text);
        ui.ShowUI_PotionTable(); AssertOnly(ui.potionTablePanel);
        ui.ShowUI_HairSaloon(); AssertOnly(ui.hairSaloonPanel); Assert.Equal("False", ui.hairSaloonPanel.hairText.text);
        ui.ShowUI_Achievement(true); AssertOnly(ui.achievementPanel); Assert.Equal("0", ui.achievementPanel.countText.text);
        // A null player and callback are accepted when the panel is only shown.
        ui.ShowUI_ADConfirm(null, 10, null); AssertOnly(ui.adConfirmPanel); Assert.Equal("10", ui.adConfirmPanel.soulPriceText.text);
        ui.ShowUI_ArenaTowerPanel(); AssertOnly(ui.arenaTowerPanel);
        ui.ShowUI_TutorialTextFrame(0); AssertOnly(ui.textFramePanel);
        Assert.False(ui.logPanel.activeSelf);

        // The log button follows test mode on the title, loading and pause screens only.
        ui.ShowUI_Loading(); AssertOnly(ui.loadingPanel); Assert.Equal("7", ui.loadingPanel.levelText.text); Assert.True(ui.logPanel.activeSelf);
        ui.ShowUI_CombatField(); AssertOnly(ui.combatfieldPanel); Assert.False(ui.logPanel.activeSelf);
        ui.ShowUI_Pause(); AssertOnly(ui.pasuePanel); Assert.Equal("7", ui.pasuePanel.levelText.text); Assert.True(ui.logPanel.activeSelf);
        // ShowUI_NULL hides every screen and moves the combat panel out too.
        ui.ShowUI_NULL(); AssertOnly(null); Assert.False(ui.logPanel.activeSelf);
        // ShowUI_Hotupdate(false) ends on the title screen.
        ui.ShowUI_Hotupdate(false); AssertOnly(ui.titlePanel); Assert.False(ui.logPanel.activeSelf);
    }

    [Fact]
    public void AdLoadingHidesTheMonsterLibrary()
    {
        // Ad loading opened over the monster library must hide the library.
        Start();
        ui.ShowUI_MonsterLib();
        ui.ShowUI_AdLoading(new GameObject("Npc").AddComponent<ActiveObject_Donate>());
        AssertOnly(ui.adloadingPanel);
    }

    [Fact]
    public void OverlaysOpenOverTheCurrentScreen()
    {
        Start();
        // Overlays open on top of the title screen left by Start, so AssertOnly still sees only
        // the title.
        ui.PurchaseItem(new StaticData_ProductItem { productName = "Gems", price = "$1" });
        ui.ShowUI_TestPlayReward();
        ui.ShowUI_ShowPurchseRecord();
        ui.ShowUI_ShowUploadSaveData(false);
        ui.ShowUI_ShowItemCraft_Craft(2001);
        ui.ShowUI_PromotionPack(2);
        AssertOnly(ui.titlePanel);
        Assert.Equal("Gems $1", ui.purchasePanel.productText.text);
        Assert.Equal("Thanks for testing!", ui.testPlayRewardPanel.rewardText.text);
        Assert.Equal("No purchases yet.", ui.purchaseRecordPanel.recordText.text);
        Assert.Equal("Download your save?", ui.uploadSaveDataPanel.titleText.text);
        Assert.Equal("2001 E_EquipWPN", ui.itemCraft_Craft_Panel.itemText.text);
        Assert.Equal("2", ui.promotionPackPanel.packText.text);
        foreach (MonoBehaviour overlay in new MonoBehaviour[] { ui.purchasePanel, ui.testPlayRewardPanel, ui.purchaseRecordPanel, ui.uploadSaveDataPanel, ui.itemCraft_Craft_Panel, ui.promotionPackPanel })
        {
            Assert.True(overlay.gameObject.activeSelf);
        }
    }

    [Fact]
    public void SaveFromAnotherDeviceIsResetAndToldOnceThenRegularNotice()
    {
        // A world save holding another device's id and 500 soul.
        File.WriteAllText(Config.RuntimeData_PersistentPath + "RuntimeData_World.txt", "{\"deviceUniqueId\":\"other\",\"curMainPlayerSoul\":500}");
        Start();
        Assert.Equal(0, RuntimeDataManager.worldData.curMainPlayerSoul);
        // Loading it resets soul to 0, clears isRemoveSaveData and shows the reset notice once.
        Assert.False(RuntimeDataManager.isRemoveSaveData);
        Assert.True(ui.titleNotificationPanel.gameObject.activeSelf);
        Assert.Equal("The save came from another device and has been reset.", ui.titleNotificationPanel.notificationText.text);
        Assert.True(UI_TitleNotification.IsShowTitleNotification());

        // Showing the title again switches to the regular welcome and the notice flag is now
        // false.
        ui.ShowUI_Title();
        Assert.Equal("Welcome back!", ui.titleNotificationPanel.notificationText.text);
        Assert.False(UI_TitleNotification.IsShowTitleNotification());
        // A notice set by string stays in place when the title is shown again.
        ui.titleNotificationPanel.ShowTitleNotificationByString("seen");
        ui.ShowUI_Title();
        Assert.Equal("seen", ui.titleNotificationPanel.notificationText.text);
    }

    [Fact]
    public void MissionIndicatorFollowsSlotsTimerAndField()
    {
        Start();
        // Under each of the setups below, the test reads the mission button and the colour of this
        // icon.
        Image icon = ui.combatfieldPanel.missionFinishIcon;
        RuntimeData_DailyMission missions = RuntimeDataManager.dailyMissionData;

        // All slots empty and the refresh due: yellow, no button.
        ui.ShowUI_CombatField();
        Assert.False(ui.combatfieldPanel.missionGO.activeSelf);
        Assert.True(icon.gameObject.activeSelf);
        Assert.Equal(Color.yellow, icon.color);

        // Disconnected: never yellow.
        Application.internetReachability = NetworkReachability.NotReachable;
        ui.ShowUI_CombatField();
        Assert.False(icon.gameObject.activeSelf);

        // A finished mission: button and red, the refresh not due.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        missions.lastRefreshTicks = DateTime.Now.Ticks;
        missions.dailyMissionList[0] = new RuntimeData_DailyMissionItem { missionId = 1, isFinished = true };
        ui.ShowUI_CombatField();
        Assert.True(ui.combatfieldPanel.missionGO.activeSelf);
        Assert.Equal(Color.red, icon.color);

        // The arena tower leaves them as they were.
        RuntimeDataManager.combatFieldData.combatFieldType = EnumDefine.ENUM_CombatFieldType.E_ArenaTower;
        // Even with the finished mission removed, the arena tower leaves the button and red colour
        // from before.
        missions.dailyMissionList[0] = null;
        ui.ShowUI_CombatField();
        Assert.True(ui.combatfieldPanel.missionGO.activeSelf);
        Assert.Equal(Color.red, icon.color);
    }

    [Fact]
    public void NewZoneSetsUpElevatorAndArena()
    {
        Start();
        UI_CombatField panel = ui.combatfieldPanel;
        // A normal field hides the wave panel and shows the potion button and mission button.
        ui.ShowUI_CombatField_NewZone();
        Assert.False(panel.wavePanel.activeSelf);
        Assert.True(panel.inputPanel.hpBottleGameobject.activeSelf);
        Assert.True(panel.missionGO.activeSelf);

        RuntimeDataManager.combatFieldData.combatFieldType = EnumDefine.ENUM_CombatFieldType.E_ArenaTower;
        RuntimeDataManager.arenaTowerData.maxLayer = 2;
        // The arena zone at layer 2 is expected to unlock achievement 301 and hide the potion and
        // mission buttons.
        CombatFieldInfo.instance.curZone = CombatField_Zone.CreateZone("Scene/Arena_01", Vector2.zero);
        ui.ShowUI_CombatField_NewZone();
        Assert.Contains(301, RuntimeDataManager.achievementData.unlockedAchievementList);
        Assert.False(panel.inputPanel.hpBottleGameobject.activeSelf);
        Assert.False(panel.missionGO.activeSelf);
        // The later zone is made current only after the setup call, yet its spawner gets the wave,
        // so the delayed start acts on whichever zone is current when it fires.
        CombatField_Zone later = CombatField_Zone.CreateZone("Scene/Arena_01", new Vector2(1000, 0));
        CombatFieldInfo.instance.curZone = later;
        // Trace: no wave at 0.4 s, wave 1 by 0.6 s, with the wave panel showing "1".
        Scene.Run(0.4f);
        Assert.Equal(0, later.arenaTowerSpanwnerList[0].curWave);
        Scene.Run(0.2f);
        Assert.Equal(1, later.arenaTowerSpanwnerList[0].curWave);
        Assert.True(panel.wavePanel.activeSelf);
        Assert.Equal("1", panel.waveText.text);
    }

    [Fact]
    public void LogViewerStacksErrorsWarningsLogsAndReusesEntries()
    {
        Start(true);
        // Two identical errors fold into one entry with count 2.
        for (int i = 0; i < 2; i++)
        {
            Debug.LogError("boom");
        }
        Debug.LogWarning("careful");
        Debug.Log("note");
        LogCather logs = LogCather.instance;
        Assert.Equal(2, logs.errorOutput[0].count);

        ui.BTNCallback_ShowLog();
        Assert.True(ui.logShowPanel.activeSelf);
        // Entries are expected in this order: errors, then warnings, then plain logs.
        LogCatherItem[] expected = new LogCatherItem[logs.errorOutput.Count + logs.warningOutput.Count + logs.logOutput.Count];
        logs.errorOutput.CopyTo(expected, 0);
        logs.warningOutput.CopyTo(expected, logs.errorOutput.Count);
        logs.logOutput.CopyTo(expected, logs.errorOutput.Count + logs.warningOutput.Count);
        float top = 0;
        for (int i = 0; i < expected.Length; i++)
        {
            Image entry = ui.logTextList[i];
            // Height is stack lines × 20 + 40, and entries stack with a 10 gap: a one-line stack
            // gives height 60, and the next entry sits at -70.
            float height = expected[i].stack.Split('\n').Length * 20 + 40;
            Assert.Equal(expected[i].log + "[" + expected[i].count + "]\n\n" + expected[i].stack, entry.GetComponentInChildren<Text>().text);
            Assert.Equal(height, entry.rectTransform.sizeDelta.y);
            Assert.Equal(-top, entry.rectTransform.anchoredPosition.y);
            top += height + 10;
        }
        // The first entry carries the error colour, and the first entry after the errors carries
        // the warning colour.
        Assert.Equal(new Color(1f, 0.5921569f, 0.5921569f, 1f), ui.logTextList[0].color);
        Assert.Equal(new Color(1f, 0.972549f, 0.5803922f, 1f), ui.logTextList[logs.errorOutput.Count].color);
        // The content height equals the running total, including the gap after the last entry.
        Assert.Equal(top, ui.logTextPrefab.transform.parent.GetComponent<RectTransform>().sizeDelta.y);

        // Reopening the viewer reuses its pooled entries, so their count stays the same.
        int pooled = ui.logTextList.Count;
        ui.BTNCallback_CloseLog();
        ui.BTNCallback_ShowLog();
        Assert.Equal(pooled, ui.logTextList.Count);
        Assert.True(ui.logShowPanel.activeSelf);
    }

    [Fact]
    public void SplitStringLogsEachPiece()
    {
        Start();
        // The file is read through a file URI, and each key and value is expected as its own log
        // line, split on ";" and "=".
        string file = Path.Combine(Application.persistentDataPath, "lang.txt");
        File.WriteAllText(file, "hello=Hi;bye=Bye");
        ui.SplitString(new WWW(new Uri(file).AbsoluteUri));
        foreach (string piece in new[] { "hello", "Hi", "bye", "Bye" })
        {
            Assert.Contains(LogCather.instance.logOutput, l => l.log == piece);
        }
    }

    [Fact]
    public void TutorialTextFrameMapsTypes()
    {
        Start();
        // Types 0 to 4 map to these texts in order.
        string[] texts = { "Move with the left stick.", "Attack with the right button.", "Open chests for loot.", "Walk into an exit to leave.", "Drink a potion to heal." };
        for (int type = 0; type < texts.Length; type++)
        {
            ui.ShowUI_TutorialTextFrame(type);
            Assert.Equal(texts[type], ui.textFramePanel.frameText.text);
        }
        // Type 5 is out of range: the panel still shows, with the text of type 4.
        ui.ShowUI_TutorialTextFrame(5);
        AssertOnly(ui.textFramePanel);
        Assert.Equal(texts[4], ui.textFramePanel.frameText.text);
    }
}
