/*
 * Tests the panel that offers an ad or a soul payment, and the arena tower panel. Open starts a
 * run, sets the player's soul and shows the panel with a price of 10, collecting every reported
 * result into results. AssertRestored checks that input, time scale, music volume and the combat
 * panel's position are back to normal once the panel is done. The arena tests write ticket, record
 * and difficulty values into the arena runtime data, then reopen the panel to see how it works
 * them out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ConfirmAndArenaTests : GameTest
{
    /// <summary>
    /// One entry per callback call, in order, so a test checks both the reported value and that it
    /// came exactly once.
    /// </summary>
    readonly List<bool> results = new List<bool>();
    UI_AdActiveObject_Confirm Confirm { get { return ui.adConfirmPanel; } }

    void Open(int soul)
    {
        StartRun();
        Player.soul = soul;
        ui.ShowUI_ADConfirm(Player, 10, results.Add);
    }

    void AssertRestored()
    {
        Assert.True(PlayerInput.isInputEnabled);
        Assert.Equal(1f, Time.timeScale);
        // The music volume is only checked after 0.3 more seconds, so the test gives it that long
        // to come back.
        Scene.Run(0.3f);
        Assert.Equal(1f, BGMManager.instance.bgmSource.volume);
        Assert.Equal(0f, ui.combatfieldPanel.GetComponent<RectTransform>().anchoredPosition.x);
    }

    [Fact]
    public void WatchedAdReportsTrueAndRestoresEverything()
    {
        Open(0);
        Assert.True(Confirm.adEnableGO.activeSelf);
        Assert.False(Confirm.adDisableGO.activeSelf);
        // The ad is ready by default: it starts on the next frame and ends watched one real second
        // later. While it waits, the loading view shows, input is off and time scale is 0, so only
        // real-time waits can move it on.
        Confirm.ONBTNCallback_WatchAD();
        Assert.True(Confirm.loadingRoot.activeSelf);
        Assert.False(PlayerInput.isInputEnabled);
        Assert.Equal(0f, Time.timeScale);
        Scene.Run(0.3f);
        Assert.False(Confirm.loadingRoot.activeSelf);
        Assert.Equal(0f, BGMManager.instance.bgmSource.volume);
        Assert.Empty(results);
        // Trace: after 0.3 s the loading view is gone and the music muted with no result yet; one
        // more second brings the single true result.
        Scene.Run(1f);
        Assert.Equal(new[] { true }, results);
        AssertRestored();
    }

    [Fact]
    public void AdThatNeverStartsTimesOutAfterTenRealSeconds()
    {
        // No ad is ready, so none ever starts. The panel is expected to give up after ten real
        // seconds: nothing at 9.8 s, a false result by 10.2 s.
        Vungle.isAdReady = false;
        Open(0);
        Assert.True(Confirm.adDisableGO.activeSelf);
        Confirm.ONBTNCallback_WatchAD();
        Scene.Run(9.8f);
        Assert.Empty(results);
        Scene.Run(0.4f);
        Assert.Equal(new[] { false }, results);
        AssertRestored();
    }

    [Fact]
    public void PayingSoulNeedsEnoughSoul()
    {
        // Trace: 15 soul pays the price of 10 and leaves 5, reporting true. The press right after
        // that adds no result, as results hold only two entries later.
        Open(15);
        Confirm.ONBTNCallback_PaySoul();
        Assert.Equal(5, Player.soul);
        Confirm.ONBTNCallback_PaySoul();
        // Reopened with only 5 soul, paying fails: soul stays 5, false is reported and a bubble
        // says there is not enough soul. Closing also reports false.
        ui.ShowUI_ADConfirm(Player, 10, results.Add);
        Confirm.ONBTNCallback_PaySoul();
        Assert.Equal(5, Player.soul);
        Assert.Equal(new[] { true, false }, results);
        Assert.Equal("Not enough soul!", ui.combatfieldPanel.bubbleConversationManager.GetComponentInChildren<UnityEngine.UI.Text>().text);
        ui.ShowUI_ADConfirm(Player, 10, results.Add);
        Confirm.ONBTNCallback_Close();
        Assert.Equal(new[] { true, false, false }, results);
    }

    [Fact]
    public void ArenaPanelRefillsTicketsAndCountsDown()
    {
        Start();
        RuntimeData_ArenaTower arena = RuntimeDataManager.arenaTowerData;
        arena.maxLayer = 4;
        arena.maxEnemyCount = 30;
        ui.ShowUI_ArenaTowerPanel();
        UI_ArenaTowerManager panel = ui.arenaTowerPanel;
        // Fresh data: full tickets at 3 / 3 and no countdown. The top layer shows maxLayer + 1 =
        // 5, and the enemy count shows as stored.
        Assert.Equal("3 / 3", panel.curTicketText.text);
        Assert.False(panel.nextTicketCooldownTextPanel.activeSelf);
        Assert.Equal("5", panel.topLayerText.text);
        Assert.Equal("30", panel.topEnemyCountText.text);

        arena.curTicket = 0;
        // Trace: 0 tickets and the last ticket 90 minutes ago yields "1 / 3" with 30 minutes left,
        // so one ticket is refilled per hour. Under Hard difficulty the top layer is expected to
        // read 1. Reopening also hides the rule panel opened just before.
        arena.lastTicketTicks = DateTime.Now.AddMinutes(-90).Ticks;
        RuntimeDataManager.worldData.curDifficuty = EnumDefine.ENUM_Difficuty.Hard;
        panel.OnBTNCallback_ShowRule();
        ui.ShowUI_ArenaTowerPanel();
        Assert.False(panel.rulePanel.activeSelf);
        Assert.Equal("1 / 3", panel.curTicketText.text);
        Assert.Equal("1", panel.topLayerText.text);
        Assert.True(panel.startBTNGO.activeSelf);
        Assert.Equal("Next ticket in 00:30:00", panel.nextTicketCooldownText.text);
        // The countdown moves by one second even at time scale 0, so it follows real time.
        Time.timeScale = 0;
        Scene.Run(1f);
        Assert.Equal("Next ticket in 00:29:59", panel.nextTicketCooldownText.text);

        // Offline with no tickets, the panel shows the disconnect hint instead of a countdown and
        // start button.
        Application.internetReachability = NetworkReachability.NotReachable;
        arena.curTicket = 0;
        arena.lastTicketTicks = DateTime.Now.Ticks;
        ui.ShowUI_ArenaTowerPanel();
        Assert.True(panel.disconnectHintGO.activeSelf);
        Assert.False(panel.nextTicketCooldownTextPanel.activeSelf);
        Assert.False(panel.startBTNGO.activeSelf);
    }

    [Fact]
    public void ArenaStartTakesTicketAndStartsFirstWave()
    {
        Start();
        ui.ShowUI_ArenaTowerPanel();
        // Starting spends one ticket (3 to 2) and switches Photon to offline mode; 0.7 s later the
        // field is an arena tower with its first wave running.
        ui.arenaTowerPanel.OnBTNCallback_StartArenaTower();
        Assert.Equal(2, RuntimeDataManager.arenaTowerData.curTicket);
        Assert.True(PhotonNetwork.offlineMode);
        Scene.Run(0.7f);
        Assert.Equal(EnumDefine.ENUM_CombatFieldType.E_ArenaTower, RuntimeDataManager.combatFieldData.combatFieldType);
        Assert.Equal(1, Zone.arenaTowerSpanwnerList[0].curWave);
        Assert.True(ui.combatfieldPanel.wavePanel.activeSelf);

        // Closing the panel turns input back on, even though input was off before it opened, and
        // returns the combat panel to x 0.
        PlayerInput.DisableInput();
        ui.ShowUI_ArenaTowerPanel();
        ui.arenaTowerPanel.OnBTNCallback_Close();
        Assert.True(PlayerInput.isInputEnabled);
        Assert.Equal(0f, ui.combatfieldPanel.GetComponent<RectTransform>().anchoredPosition.x);
    }
}
