/*
 * Tests the save upload and download panel, gift codes and a few other server calls. Server
 * storage is a JSON file per device, which ServerFile points at so tests can read what was sent or
 * plant an answer. Confirm opens the panel in either direction and presses confirm, with the
 * result shown a frame later. SubmitGiftCode types into the title screen's gift code field by
 * scene path and returns the result text after a frame.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveServerTests : GameTest
{
    static string ServerFile()
    {
        return Path.Combine(Application.persistentDataPath, "server", Config.GetUniqueID() + ".json");
    }

    void Confirm(bool isUpload)
    {
        // True opens the panel to upload, false to download.
        ui.ShowUI_ShowUploadSaveData(isUpload);
        ui.uploadSaveDataPanel.OnBTNCallback_Confirm();
    }

    [Fact]
    public void UploadSendsEveryPartAndShowsResultNextFrame()
    {
        Start();
        RuntimeDataManager.worldData.SetCurSoul(77, true);
        RuntimeDataManager.petData.UnlockPet(4);
        Confirm(true);
        // The result text stays empty until a frame has passed, so the request finishes later, not
        // inside the button call.
        Assert.Equal(string.Empty, ui.uploadSaveDataPanel.resultText.text);
        Scene.Run(Scene.FRAME);
        Assert.Equal("Save uploaded.", ui.uploadSaveDataPanel.resultText.text);
        // The stored record carries the device id and each part as the game's own save string.
        LormeRoSaveData_Upload stored = JsonUtility.FromJson<LormeRoSaveData_Upload>(File.ReadAllText(ServerFile()));
        Assert.Equal(Config.GetUniqueID(), stored.deviceUniqueId);
        Assert.Equal(RuntimeDataManager.worldData.GetSaveDataString(), stored.saveData_world);
        Assert.Equal(RuntimeDataManager.petData.GetSaveDataText(), stored.saveData_pet);
        Assert.NotNull(stored.saveData_achievement);
    }

    [Fact]
    public void DownloadReplacesAndSavesEachPartSent()
    {
        Start();
        RuntimeDataManager.worldData.SetCurSoul(77, true);
        RuntimeDataManager.equipData.UnlockEquip(2001);
        Confirm(true);
        Scene.Run(Scene.FRAME);
        // Local data is changed after the upload so that the download must visibly replace it.
        RuntimeDataManager.worldData.SetCurSoul(1, true);
        RuntimeDataManager.equipData.UnlockEquip(2002);

        // After download, soul is back to 77, the equip list holds only 2001 with 2002 dropped,
        // isNewGift is set, and a reload still shows these values, so they were written to disk.
        Confirm(false);
        Scene.Run(Scene.FRAME);
        Assert.Equal("Save downloaded.", ui.uploadSaveDataPanel.resultText.text);
        Assert.Equal(77, RuntimeDataManager.worldData.curMainPlayerSoul);
        Assert.True(RuntimeDataManager.worldData.isNewGift);
        Assert.Equal(new[] { 2001 }, RuntimeDataManager.equipData.unlockedEquipList);
        RuntimeDataManager.LoadAllData();
        Assert.Equal(77, RuntimeDataManager.worldData.curMainPlayerSoul);
        Assert.Equal(new[] { 2001 }, RuntimeDataManager.equipData.unlockedEquipList);

        // A part left out of the answer stays as it is.
        File.WriteAllText(ServerFile(), "{\"saveData_pet\":\"{\\\"unlockedPetList\\\":[9]}\"}");
        // With only a pet part in the file, the pet list becomes [9] while soul stays 77.
        Confirm(false);
        Scene.Run(Scene.FRAME);
        Assert.Equal(new[] { 9 }, RuntimeDataManager.petData.unlockedPetList);
        Assert.Equal(77, RuntimeDataManager.worldData.curMainPlayerSoul);
    }

    [Fact]
    public void DownloadWithNothingStoredFails()
    {
        Start();
        // The fresh save folder has no server file, so the download ends with the unreachable
        // message.
        Confirm(false);
        Scene.Run(Scene.FRAME);
        Assert.Equal("The server could not be reached.", ui.uploadSaveDataPanel.resultText.text);
    }

    string SubmitGiftCode(string code)
    {
        Scene.Find("UIManager/titlePanel/giftCodePanel/codeInput").GetComponent<UnityEngine.UI.InputField>().text = code;
        Scene.Call("UIManager/titlePanel/giftCodePanel", "OnBTNCallback_Submit");
        Scene.Run(Scene.FRAME);
        return ui.titlePanel.giftCodePanel.resultText.text;
    }

    [Fact]
    public void GiftCodesApplyEachRewardKindAndSaveIt()
    {
        Start();
        // Each code unlocks one kind of reward; the soul code's answer names its reward.
        Assert.Equal("Gift code accepted: soul:100", SubmitGiftCode("SOUL100"));
        SubmitGiftCode("EQUIPTYPE");
        SubmitGiftCode("EQUIP2");
        SubmitGiftCode("PASSIVE3");
        SubmitGiftCode("PET4");
        SubmitGiftCode("ACHIEVE");
        SubmitGiftCode("ITEM");
        // After the two item codes, resource 5001 ends at 4.
        SubmitGiftCode("ITEM1");
        SubmitGiftCode("HAIR");
        // Reloading from disk shows that every reward was saved, not only applied in memory.
        RuntimeDataManager.LoadAllData();
        Assert.Equal(100, RuntimeDataManager.worldData.curMainPlayerSoul);
        Assert.Contains(EnumDefine.ENUM_EquipType.E_Axe, RuntimeDataManager.equipData.unlockedEquipTypeList);
        Assert.Contains(2002, RuntimeDataManager.equipData.unlockedEquipList);
        Assert.Contains(3, RuntimeDataManager.passiveData.unlockedPassiveList);
        Assert.Contains(4, RuntimeDataManager.petData.unlockedPetList);
        Assert.Contains(101, RuntimeDataManager.achievementData.unlockedAchievementList);
        Assert.Equal(new[] { new Vec2(5001, 4) }, RuntimeDataManager.resouceItemData.resourceList);
        Assert.True(RuntimeDataManager.worldData.isHairUnlocked);
    }

    [Fact]
    public void UnknownOrEmptyGiftCodeShowsItsError()
    {
        Start();
        // Unknown and empty codes give the same error text.
        Assert.Equal("This gift code is not valid.", SubmitGiftCode("NOPE"));
        ui.titlePanel.giftCodePanel.resultText.text = string.Empty;
        // The text is cleared first, so this second error must be freshly written.
        Assert.Equal("This gift code is not valid.", SubmitGiftCode(string.Empty));
        Assert.Equal(0, RuntimeDataManager.worldData.curMainPlayerSoul);
    }

    [Fact]
    public void OpenFrameChanceComesFromTheServer()
    {
        Start();
        // After a frame, the four chance values are set from the server's answer.
        LormeRoSaveLoadUtils.GetOpenFrameChance();
        Scene.Run(Scene.FRAME);
        Assert.Equal(new[] { 10, 20, 30, 40 }, new[] { Config.OPENFRAMECHANCE_FIRSTHALL, Config.OPENFRAMECHANCE_HALL, Config.OPENFRAMECHANCE_PET, Config.OPENFRAMECHANCE_WPN });
    }

    [Fact]
    public void AdReportsReachTheAndroidPlugin()
    {
        Start();
        // Each ad report is expected in the log with an "[Android]" prefix and its argument.
        LormeRoSaveLoadUtils.SubmitAdvertizement(3);
        LormeRoSaveLoadUtils.SubmitVideoAdvertizement(4);
        LormeRoSaveLoadUtils.GetIsShowFreeGiftAdvertizement(5);
        foreach (string told in new[] { "[Android] SubmitAdvertizement 3", "[Android] SubmitVideoAdvertizement 4", "[Android] GetIsShowFreeGiftAdvertizement 5" })
        {
            Assert.Contains(LogCather.instance.logOutput, l => l.log == told);
        }
    }
}
