/*
 * Follows a run from its start, through zones and theme ends, to the saving of its results.
 * Multiplayer tests give Photon two players and drive progress with the RPCs the master would
 * send, checking the loading screen and current zone in between. Later tests call OnLoadNewLevel
 * again and again to pass theme ends and the last level, then check achievements, daily missions,
 * level lists and save files.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
    /// <summary>
    /// Puts the player on the exit and runs one frame so the exit check can see it.
    /// </summary>
    static void WalkTo(CombatField_ZoneItem_Leave leave)
    {
        Player.transform.position = leave.transform.position;
        Scene.Run(Scene.FRAME);
    }

    [Fact]
    public void StartMultiPlayDeletesCombatSaveAndLoadsFirstZone()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        // A combat save left from before; starting a run must delete it rather than resume from
        // it.
        File.WriteAllText(Config.RuntimeData_PersistentPath + "combatFieldSaveData.txt", "{}");
        StartRun();
        Assert.False(File.Exists(Config.RuntimeData_PersistentPath + "combatFieldSaveData.txt"));
        // The run is online, starts at level 1 in the first theme with two exits, the player at
        // the zone's start, the combat panel on screen and input on.
        Assert.False(PhotonNetwork.offlineMode);
        Assert.Equal(1, RuntimeDataManager.combatFieldData.curLevel);
        Assert.Equal(1, RuntimeDataManager.combatFieldData.curScenePrefixIdx);
        Assert.Equal(2, Zone.zoneData.leaveZoneList.Count);
        Assert.Equal(Zone.GetStartPos().x, Player.positionV2.x);
        Assert.Equal(Vector2.zero.x, ui.combatfieldPanel.GetComponent<RectTransform>().anchoredPosition.x);
        Assert.True(PlayerInput.isInputEnabled);
    }

    [Fact]
    public void EachZoneWaitsForEveryPlayer()
    {
        // With two players the loading screen stays up until the master reports the map loaded,
        // for the first zone and again for the next.
        PhotonNetwork.playerList = new[] { new PhotonPlayer(1), new PhotonPlayer(2) };
        StartRun();
        Assert.True(ui.loadingPanel.gameObject.activeSelf);
        Scene.Rpc("MultiPlay_Logic", "Master_OnLoadedMap", "Scene/Forest_01");
        Assert.False(ui.loadingPanel.gameObject.activeSelf);

        MultiPlay_Logic.instance.OnLoadNewLevel();
        Scene.Run(Scene.FRAME);
        Assert.True(ui.loadingPanel.gameObject.activeSelf);
        Scene.Rpc("MultiPlay_Logic", "Master_OnLoadedMap", "Scene/Forest_02");
        Assert.False(ui.loadingPanel.gameObject.activeSelf);
    }

    [Fact]
    public void AllPlayersInTheExitLoadTheNextZone()
    {
        PhotonNetwork.playerList = new[] { new PhotonPlayer(1), new PhotonPlayer(2) };
        StartRun();
        Scene.Rpc("MultiPlay_Logic", "Master_OnLoadedMap", "Scene/Forest_01");
        CombatField_Zone first = Zone;
        CombatField_ZoneItem_Leave exit = first.zoneData.leaveZoneList[0];
        // Walking in, out and back in leaves the player's exit set to this one but keeps the same
        // zone, as one player in the exit is not enough.
        WalkTo(exit);
        Player.transform.position = first.GetStartPos();
        Scene.Run(Scene.FRAME);
        WalkTo(exit);
        Assert.Same(first, Zone);
        Assert.Same(exit, Player.curLeaveZone);

        // Only the master's RPC moves everyone on: a new zone, level 2, the loading screen shown
        // and input off.
        Scene.Rpc("MultiPlay_Logic", "Master_OnPlayerMoveIntoLeaveZone", "0");
        Scene.Run(Scene.FRAME);
        Assert.NotSame(first, Zone);
        Assert.Equal(2, RuntimeDataManager.combatFieldData.curLevel);
        Assert.True(ui.loadingPanel.gameObject.activeSelf);
        Assert.False(PlayerInput.isInputEnabled);
    }

    [Fact]
    public void TreasureExitMovesIntoTheTreasureZone()
    {
        StartRun();
        // The second exit leads to a treasure zone; walking in switches zones at once, with no
        // loading screen, no new level and no treasure list.
        CombatField_ZoneItem_Leave exit = Zone.zoneData.leaveZoneList[1];
        Assert.Equal(CombatField_ZoneItem_Leave.ENUM_LeaveType.E_TreasureZone, exit.leaveType);
        WalkTo(exit);
        Assert.Same(exit.nextZone, Zone);
        Assert.Equal(Zone.GetStartPos().x, Player.positionV2.x);
        Assert.True(PlayerInput.isInputEnabled);
        Assert.Equal(1, RuntimeDataManager.combatFieldData.curLevel);
        Assert.Empty(GameStarter.instance.levelTreasureList);
    }

    [Fact]
    public void ThemeEndCountsMatchingAchievementAndMissionThenNextTheme()
    {
        StartRun();
        // Mission slot 0 gets mission 2 and slot 1 gets mission 1, so the theme end must count
        // only the matching one.
        RuntimeDataManager.dailyMissionData.dailyMissionList[0] = new RuntimeData_DailyMissionItem { missionId = 2 };
        RuntimeDataManager.dailyMissionData.dailyMissionList[1] = new RuntimeData_DailyMissionItem { missionId = 1 };
        // Two loads reach the forest theme's end: achievement 101, mission 1 finished while
        // mission 2 stays at count 0, the next theme prefix 2 with levels 2001 and 2002, and the
        // analytics lines logged.
        MultiPlay_Logic.instance.OnLoadNewLevel();
        MultiPlay_Logic.instance.OnLoadNewLevel();
        Assert.Equal(new[] { 101 }, RuntimeDataManager.achievementData.unlockedAchievementList);
        Assert.Equal(0, RuntimeDataManager.dailyMissionData.dailyMissionList[0].count);
        Assert.True(RuntimeDataManager.dailyMissionData.dailyMissionList[1].isFinished);
        Assert.Equal(2, RuntimeDataManager.combatFieldData.curScenePrefixIdx);
        Assert.Equal(new[] { 2001, 2002 }, GameStarter.instance.levelList);
        Assert.Equal(1, GameStarter.instance.curlevelIdx);
        Assert.Contains(LogCather.instance.logOutput, l => l.log == "[TalkingData] CombatFinished theme=E_Forest");
        Assert.Contains(LogCather.instance.logOutput, l => l.log == "[TalkingData] StartCombat theme=E_Castle");

        // Of the next two loads, only the second ends the run: the victory panel shows, the index
        // is 2 and achievement 103 is added.
        MultiPlay_Logic.instance.OnLoadNewLevel();
        Assert.False(ui.combatfieldPanel.victoryPanel.activeSelf);
        MultiPlay_Logic.instance.OnLoadNewLevel();
        Assert.True(ui.combatfieldPanel.victoryPanel.activeSelf);
        Assert.Equal(2, GameStarter.instance.curlevelIdx);
        Assert.Equal(new[] { 101, 103 }, RuntimeDataManager.achievementData.unlockedAchievementList);
    }

    [Fact]
    public void OfflineRunSavesCombatAndHallScenesSaveTheResult()
    {
        Start();
        // After a frame, this run is expected to have written its combat save file.
        GameStarter.instance.RestartGame(true, true);
        Scene.Run(Scene.FRAME);
        Assert.True(File.Exists(RuntimeDataManager.combatFieldData.FilePath()));
        // One more level and the index set to 2 make the next load the last one: the world is
        // finished, achievement 201 unlocked and the combat save removed.
        GameStarter.instance.levelList.Add(998001);
        GameStarter.instance.curlevelIdx = 2;
        MultiPlay_Logic.instance.OnLoadNewLevel();
        Assert.True(RuntimeDataManager.worldData.isFinished);
        Assert.Equal(new[] { 201 }, RuntimeDataManager.achievementData.unlockedAchievementList);
        Assert.False(File.Exists(RuntimeDataManager.combatFieldData.FilePath()));
    }

    [Fact]
    public void SaveAllCombatResultKeepsTheRunsGains()
    {
        StartRun();
        RuntimeData_CombatField run = RuntimeDataManager.combatFieldData;
        // The run's gains are gathered into the player and run data before the results are saved.
        run.unlockedEquipList.Add(2002);
        run.unlockedPassiveList.Add(7);
        run.kdData = new Vec2(3, 1);
        Player.soul = 33;
        Player.inventory.inventoryDic[5001] = 2;
        Player.equipManager.weaponData = StaticDataManager.lootItemLib.GetLootItemById(2002);
        // The in-memory achievement list stays empty after these saves; achievement 201 shows up
        // only after LoadAllData reads the files back.
        MultiPlay_Logic.instance.OnSaveAllCombatResult(true);
        Assert.Empty(RuntimeDataManager.achievementData.unlockedAchievementList);

        Player.equipManager.weaponData = StaticDataManager.lootItemLib.GetLootItemById(2001);
        MultiPlay_Logic.instance.OnSaveAllCombatResult(false);
        Assert.Empty(RuntimeDataManager.achievementData.unlockedAchievementList);
        // The combat save is written here, so the last save of results is seen to delete it.
        RuntimeDataManager.combatFieldData.SaveData();
        MultiPlay_Logic.instance.OnSaveAllCombatResult(true);
        Assert.False(File.Exists(run.FilePath()));

        RuntimeDataManager.LoadAllData();
        Assert.Equal(new[] { 201 }, RuntimeDataManager.achievementData.unlockedAchievementList);
        Assert.Equal(new[] { 2002 }, RuntimeDataManager.equipData.unlockedEquipList);
        Assert.Equal(new[] { 7 }, RuntimeDataManager.passiveData.unlockedPassiveList);
        // Trace over three saves, true or false: 2 items each time give 6, and kd (3, 1) three
        // times gives (9, 3). Equip 2002 and passive 7 appear once despite three saves, and soul
        // is stored as 33, not summed.
        Assert.Equal(new[] { new Vec2(5001, 6) }, RuntimeDataManager.resouceItemData.resourceList);
        Assert.Equal(33, RuntimeDataManager.worldData.curMainPlayerSoul);
        Assert.True(RuntimeDataManager.worldData.isFinished);
        Assert.Equal(new Vec2(9, 3), RuntimeDataManager.worldData.kdData);
    }
}
