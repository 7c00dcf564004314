/*
 * Drives the game from startup through the GameTest harness. It checks the title screen, the
 * loaded static data and save data, and the test-mode flag passed to Start.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void StartShowsTitleWithDataAndSavesLoaded()
    {
        Start();
        Assert.NotNull(StaticDataManager.languageLib);
        Assert.Equal(Config.GetUniqueID(), RuntimeDataManager.worldData.deviceUniqueId);
        // The world save must already exist on disk after Start, not only in memory.
        Assert.True(System.IO.File.Exists(RuntimeDataManager.worldData.FilePath()));
        string screen = Screen();
        Assert.Contains("titlePanel", screen);
        Assert.DoesNotContain("hotUpdatePanel", screen);
        Assert.DoesNotContain("loginPanel", screen);
        Assert.DoesNotContain("logPanel", screen);
        Assert.Contains("combatfieldPanel (off screen)", screen);
    }

    [Fact]
    public void TestModeShowsLogButtonOnTitle()
    {
        Start(true);
        Assert.True(ui.hotUpdatePanel.isTest);
        Assert.True(ui.logPanel.activeSelf);
    }
}
