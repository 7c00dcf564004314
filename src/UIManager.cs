/*
 * Keeps one scene-surviving component that switches the game between its full-screen UI panels and
 * opens a few overlay panels over whatever is showing. The screen-switching methods write the
 * active state of one shared set of panel references: they turn their own panel on and the rest
 * off, then call that panel's own setup method with any arguments they were given. The combat
 * field panel is the exception in that set, since it is moved into or out of view instead of being
 * deactivated. When it is shown, it also reflects daily mission state read from RuntimeDataManager
 * and TimeManager. Other code reaches these methods through the static instance set in Awake, and
 * a debug log viewer builds its list from LogCather entries using a pool of reused Image items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lives on a GameObject that Awake marks DontDestroyOnLoad, so this component and the coroutines
/// it starts survive scene loads.
/// </summary>
public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Awake sets this to the most recently awakened UIManager, and callers elsewhere reach the
    /// panels through it. It is null until that Awake has run, so another component's Awake that
    /// runs earlier finds no instance.
    /// </summary>
    public static UIManager instance;

    public Camera uiCamera;

    /// <summary>
    /// These are inspector-assigned panel components. The screen methods below each set the active
    /// state of the same set of these, so a panel added to that set has to be written into each of
    /// them, ShowUI_NULL included, or it stays visible across screen changes. An unassigned
    /// reference throws as soon as a method reaches it, which leaves that switch half done.
    /// </summary>
    public UI_HotUpdate hotUpdatePanel;
    public UI_Login loginPanel;
    public UI_Title titlePanel;
    public UI_Loading loadingPanel;
    /// <summary>
    /// This panel is never deactivated in this file; RemoveCombatFieldPanel and
    /// ShowCombatFieldPanel move it instead, and only its child objects are switched on or off.
    /// </summary>
    public UI_CombatField combatfieldPanel;
    public UI_Pause pasuePanel;
    public UI_Finished finishePanel;
    public UI_TalentPanel talentPanel;
    public UI_EquipUpgradePanel equipUpgradepanel;
    public UI_AdLoading adloadingPanel;
    public UI_Language languagePanel;
    public UI_MultiPlay multiPlayPanel;
    public UI_WheelLottery wheelLotteryPanel;
    public UI_ShowBoss showBossPanel;
    public UI_AdActiveObject_Confirm adConfirmPanel;
    public UI_MonsterLib_Manager monsterLibPanel;
    public UI_PassiveUpgradePanel passiveUpgradePanel;
    public UI_RentPetManager rentPetPanel;
    public UI_Donate donatePanel;
    public UI_Store storePanel;
    public UI_ItemCrafter_Manager itemCrafterPanel;
    public UI_Tutotrials tutorialPanel;
    public UI_PurchaseRecordList purchaseRecordPanel;
    /// <summary>
    /// Only ShowUI_Title activates this panel, and no screen switch here turns it off, so it stays
    /// active until something outside these methods deactivates it.
    /// </summary>
    public UI_TitleNotification titleNotificationPanel;
    public UI_WishingPool wishingPoolPanel;
    public UI_Difficulty difficultyPanel;
    public UI_PromotionPack promotionPackPanel;
    public UI_PotionTable potionTablePanel;
    public UI_HairSallonManager hairSaloonPanel;
    public UI_AchievementManager achievementPanel;
    public UI_Tutorial_TextFrame textFramePanel;
    public UI_ArenaTowerManager arenaTowerPanel;
    /// <summary>
    /// This craft detail panel, purchaseRecordPanel, promotionPackPanel and the three panels
    /// declared below are outside the exclusive set. Their show methods hide nothing, and the
    /// screen switches leave them as they are.
    /// </summary>
    public UI_ItemCrafter_CraftDetail itemCraft_Craft_Panel;

    /// <summary>
    /// This panel is part of the exclusive set. ShowUI_Title, ShowUI_Loading and ShowUI_Pause show
    /// it only when hotUpdatePanel.isTest is true, and the other screen methods set it inactive.
    /// </summary>
    public GameObject logPanel;
    /// <summary>
    /// This is the log viewer itself. In this file it is toggled only by BTNCallback_ShowLog and
    /// BTNCallback_CloseLog, separately from logPanel.
    /// </summary>
    public GameObject logShowPanel;
    /// <summary>
    /// This is a scene object used as the template for log items. Its parent is the content
    /// container whose height BTNCallback_ShowLog sets, and clones are placed under that same
    /// parent.
    /// </summary>
    public GameObject logTextPrefab;

    public UI_PurchasePanel purchasePanel;
    public UI_TestPlayReward testPlayRewardPanel;
    public UI_UploadSaveData uploadSaveDataPanel;

    /// <summary>
    /// This is the pool of log items that GetLogText fills. Items are hidden rather than destroyed,
    /// so starting from whatever the inspector assigns, the list only grows, up to the largest
    /// number of entries shown in one BTNCallback_ShowLog call.
    /// </summary>
    public List<Image> logTextList = new List<Image>();

    /// <summary>
    /// Runs once when the object loads. Assigning instance here, before any Start method runs, lets
    /// other components use the manager from their Start.
    /// </summary>
    private void Awake()
    {
        instance = this;
        // Keeps this object when a new scene loads, so instance stays valid and coroutines started
        // here, such as DoDelay_StartWave, are not stopped by a scene change.
        DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// Splits the downloaded text on ';' and then each part on '=', writing every piece to the
    /// console; nothing is stored or returned. For text "a=1;b=2" it logs a, 1, b and 2 in that
    /// order. A part without '=' is logged whole.
    /// </summary>
    public void SplitString(WWW www)
    {
        // Split keeps empty segments, so "a;;b" yields an empty middle part that is logged as an
        // empty string, and empty text still gives one empty part.
        string[] parts = www.text.Split(';');
        for (int i = 0; i < parts.Length; i++)
        {
            string[] lan = parts[i].Split('=');
            foreach (var k in lan)
            {
                Debug.Log(k);
            }
        }
    }

    /// <summary>
    /// Prepares only the talent and monster library panels, in that order, and changes no active
    /// states. ShowUI_MonsterLib runs Init_UIMonsterLib again each time that screen opens, while
    /// Init_TalentPanel is called only from here in this file.
    /// </summary>
    public void InitUI()
    {
        talentPanel.Init_TalentPanel();
        monsterLibPanel.Init_UIMonsterLib();
    }

    /// <summary>
    /// Opens the purchase panel over the current screen. Unlike the screen switches, this hides
    /// nothing, and the panel is activated before OnBuyItem runs, so that call works on an active
    /// object.
    /// </summary>
    public void PurchaseItem(StaticData_ProductItem productData)
    {
        purchasePanel.gameObject.SetActive(true);
        purchasePanel.OnBuyItem(productData);
    }
    /// <summary>
    /// Like PurchaseItem, this method and the next three only activate their panel and then fill
    /// it, leaving the current screen as it is. Because no screen switch deactivates these panels,
    /// one left open stays visible after a screen change.
    /// </summary>
    public void ShowUI_TestPlayReward()
    {
        testPlayRewardPanel.gameObject.SetActive(true);
        testPlayRewardPanel.ShowTestPlayReward();
    }
    public void ShowUI_ShowPurchseRecord()
    {
        purchaseRecordPanel.gameObject.SetActive(true);
        purchaseRecordPanel.ShowPurchasedRecord();
    }
    /// <summary>
    /// isUpload defaults to true and is only forwarded to ShowUploadSaveData; the same panel is
    /// activated whatever its value.
    /// </summary>
    public void ShowUI_ShowUploadSaveData(bool isUpload = true)
    {
        uploadSaveDataPanel.gameObject.SetActive(true);
        uploadSaveDataPanel.ShowUploadSaveData(isUpload);
    }
    /// <summary>
    /// itemId is forwarded to Update_ItemCraft_CraftDetailById. This detail panel is separate from
    /// itemCrafterPanel, so ShowUI_ItemCrafter and the other screens do not hide it.
    /// </summary>
    public void ShowUI_ShowItemCraft_Craft(int itemId)
    {
        itemCraft_Craft_Panel.gameObject.SetActive(true);
        itemCraft_Craft_Panel.Update_ItemCraft_CraftDetailById(itemId);
    }

    /// <summary>
    /// Hides the exclusive set without showing anything. Each panel in it is deactivated, the
    /// combat field is moved off screen, and logPanel is hidden. Overlay panels such as the
    /// purchase, promotion pack and title notification panels are not touched and stay as they
    /// were.
    /// </summary>
    public void ShowUI_NULL()
    {
        hotUpdatePanel.gameObject.SetActive(false);
        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        // The combat field is moved out of view rather than deactivated, so its GameObject and
        // components stay active throughout.
        RemoveCombatFieldPanel();

        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);

        logPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the hot update screen and hides the rest of the set, then starts the panel with
    /// isStartInTestMode. hotUpdatePanel.isTest, which ShowUI_Title, ShowUI_Loading and
    /// ShowUI_Pause later read, is a field on this same panel.
    /// </summary>
    public void ShowUI_Hotupdate(bool isStartInTestMode)
    {
        // Here the target panel is turned on first, while the other screen methods turn this panel
        // off first. The end state does not depend on the order of these lines, because each
        // writes a fixed value; only the OnEnable and OnDisable callbacks that Unity runs inside
        // each SetActive see that order.
        hotUpdatePanel.gameObject.SetActive(true);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);

        // The setup call comes after activation, so the panel's OnEnable, which Unity runs inside
        // SetActive(true), has already run with its previous data before this call fills it.
        hotUpdatePanel.InitUI_HotUpdate(isStartInTestMode);
    }

    /// <summary>
    /// Switches to the login screen, hides the rest of the set and logPanel, and then calls
    /// StartLogin.
    /// </summary>
    public void ShowUI_Login()
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(true);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);


        // StartLogin runs only once the login panel is active. Any coroutine it starts on that
        // panel needs an active object, because Unity refuses to start coroutines on inactive
        // ones.
        loginPanel.StartLogin();
    }

    /// <summary>
    /// Switches to the title screen, runs InitTitlePanel, and then opens at most one notification
    /// over it.
    /// </summary>
    public void ShowUI_Title()
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(true);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);
        // logPanel follows the hot update panel's test flag here, as it does in ShowUI_Loading and
        // ShowUI_Pause.
        logPanel.gameObject.SetActive(hotUpdatePanel.isTest);

        titlePanel.InitTitlePanel();

        // A save-data reset takes priority. When RuntimeDataManager.isRemoveSaveData is set, the
        // wrong-save-data message is shown and the regular notification check is skipped for this
        // call.
        if (RuntimeDataManager.isRemoveSaveData) //代表原先存档有问题
        {
            this.titleNotificationPanel.gameObject.SetActive(true);
            // The message text is looked up by key through StaticDataManager.languageLib rather
            // than written here, so it follows whatever language that library holds.
            this.titleNotificationPanel.ShowTitleNotificationByString(StaticDataManager.languageLib.GetLanaguage("uiText_wrongSaveDataUniqueId"));
            // The flag is cleared after showing, so the message appears on a single title visit,
            // and the next ShowUI_Title falls through to the regular check.
            RuntimeDataManager.isRemoveSaveData = false;
        }
        else if (UI_TitleNotification.IsShowTitleNotification())
        {
            // This runs only when no save reset is pending and IsShowTitleNotification returns
            // true. Otherwise the notification panel keeps whatever state it already had.
            this.titleNotificationPanel.gameObject.SetActive(true);
            this.titleNotificationPanel.ShowTitleNotification();
        }
    }

    /// <summary>
    /// Switches to the loading screen. logPanel follows hotUpdatePanel.isTest as it does on the
    /// title screen, and InitLoading runs after the panel is active.
    /// </summary>
    public void ShowUI_Loading()
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(true);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(hotUpdatePanel.isTest);
        loadingPanel.InitLoading();
    }

    /// <summary>
    /// Shows the combat field and then adjusts it for the zone type in
    /// RuntimeDataManager.combatFieldData. ShowUI_CombatField has to run first, because
    /// ShowCombatFieldPanel sets missionGO from the daily missions and the branch below then
    /// overrides that value for the new zone; in the reverse order the override would be lost.
    /// </summary>
    public void ShowUI_CombatField_NewZone()
    {
        ShowUI_CombatField();
        // Only the elevator room hides the wave panel and shows the health bottle and mission
        // marker. Every other type, not just the arena tower, takes the else branch.
        if (RuntimeDataManager.combatFieldData.combatFieldType == EnumDefine.ENUM_CombatFieldType.E_ElevatorRoom)
        {
            combatfieldPanel.wavePanel.gameObject.SetActive(false);
            combatfieldPanel.inputPanel.hpBottleGameobject.gameObject.SetActive(true);
            // Forces the mission marker on, even when ShowCombatFieldPanel found no mission and
            // left it hidden.
            combatfieldPanel.missionGO.gameObject.SetActive(true);
        }
        else
        {
            // In this branch the arena achievement recheck runs once on each entry to the zone,
            // before the wave is scheduled.
            RuntimeDataManager.arenaTowerData.RecheckArenaAchievement();

            combatfieldPanel.inputPanel.hpBottleGameobject.gameObject.SetActive(false);
            // Hides the marker that ShowCombatFieldPanel may have just shown. wavePanel is not
            // switched back on here, so it stays as the previous zone left it.
            combatfieldPanel.missionGO.gameObject.SetActive(false);
            // The wave starts half a second later from a coroutine owned by this persistent
            // object, not by the combat field.
            StartCoroutine(DoDelay_StartWave());
        }


    }

    /// <summary>
    /// Waits 0.5 seconds of scaled time, then starts the first arena tower spawner of whichever
    /// zone is current at that moment. WaitForSeconds follows Time.timeScale, so with timeScale at
    /// 0 the wait does not finish until time resumes. The zone is read after the wait, so a zone
    /// change during that half second starts the new zone's first spawner, and an empty spawner
    /// list starts nothing.
    /// </summary>
    IEnumerator DoDelay_StartWave()
    {
        yield return new WaitForSeconds(0.5f);

        if (CombatFieldInfo.instance.curZone.arenaTowerSpanwnerList.Count > 0)
        {
            // Only index 0 is started here; any later spawners in the list are not started by this
            // method.
            CombatFieldInfo.instance.curZone.arenaTowerSpanwnerList[0].StartWave();
        }
    }
    /// <summary>
    /// Puts the combat field back in view and hides the rest of the set, including logPanel. No
    /// setup method is called, so the panel keeps the in-play state it had before it was moved
    /// away.
    /// </summary>
    public void ShowUI_CombatField()
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        // This is the only screen that calls ShowCombatFieldPanel instead of
        // RemoveCombatFieldPanel, which also refreshes the daily mission marker.
        ShowCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);

    }

    /// <summary>
    /// Shows the pause screen. The combat field is moved off screen but stays active, and this
    /// method itself stops nothing in it.
    /// </summary>
    public void ShowUI_Pause()
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(true);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(hotUpdatePanel.isTest);
        storePanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);

        // InitUI_Pause runs after the pause panel is active; logPanel follows the test flag here
        // as well.
        pasuePanel.InitUI_Pause();
    }
    /// <summary>
    /// Shows the talent screen and refreshes it with Update_TalentPanel(true) each time it opens;
    /// Init_TalentPanel is called from InitUI, not from here.
    /// </summary>
    public void ShowUI_Talent()
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(true);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);

        talentPanel.Update_TalentPanel(true);
    }
    /// <summary>
    /// Shows the equipment upgrade screen and opens it through OpenEquipUpgradePanel once the rest
    /// of the set is hidden.
    /// </summary>
    public void ShowUI_EquipUpgrade()
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(true);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);

        equipUpgradepanel.OpenEquipUpgradePanel();
    }

    /// <summary>
    /// Shows the ad loading screen and passes activeObj unchanged to Init_ADLoading after the panel
    /// is active.
    /// </summary>
    public void ShowUI_AdLoading(ActiveObject_Base activeObj)
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(true);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);

        adloadingPanel.Init_ADLoading(activeObj);
    }

    /// <summary>
    /// Shows the language screen with no setup call, so its content comes from the panel's own
    /// enable logic or earlier state.
    /// </summary>
    public void ShowUI_Language()
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(true);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);
    }
    /// <summary>
    /// Shows the multiplayer screen; like ShowUI_Language, it makes no setup call afterwards.
    /// </summary>
    public void ShowUI_MultiPlay()
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(true);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);

    }
    /// <summary>
    /// Shows the wheel lottery screen and runs Init_WheelLottery on each opening, after the rest of
    /// the set is hidden.
    /// </summary>
    public void ShowUI_WheelLottery()
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(true);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);

        wheelLotteryPanel.Init_WheelLottery();
    }
    /// <summary>
    /// Shows the boss panel and passes bossData to UpdateShowBoss once it is active. The combat
    /// field moves off screen during this display, as it does for any other screen here.
    /// </summary>
    public void ShowUI_ShowBoss(StaticData_RoleItem bossData)
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(true);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);

        showBossPanel.UpdateShowBoss(bossData);
    }
    /// <summary>
    /// isWin chooses nothing in this method; it is forwarded to Update_FinishedPanel, which runs
    /// last so that the panel is active when it is filled.
    /// </summary>
    public void ShowUI_Finish(bool isWin)
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(true);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);
        finishePanel.Update_FinishedPanel(isWin);
    }

    /// <summary>
    /// Opens the confirmation panel and hands it player, price and resultcb. This method never
    /// invokes the callback itself. Nothing here restores the previous screen, so the combat field
    /// stays off screen until another screen method such as ShowUI_CombatField runs.
    /// </summary>
    public void ShowUI_ADConfirm(CombatRole_Player player, int price, Action<bool> resultcb)
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(true);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);

        adConfirmPanel.Init_AdActiveObject_Confirm(player, price, resultcb);
    }

    /// <summary>
    /// Shows the monster library and runs Init_UIMonsterLib on each opening, the same call InitUI
    /// makes.
    /// </summary>
    public void ShowUI_MonsterLib()
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(true);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);

        monsterLibPanel.Init_UIMonsterLib();
    }

    /// <summary>
    /// Shows the passive upgrade screen and refreshes it with Update_PassiveUpgradePanel once the
    /// rest of the set is hidden.
    /// </summary>
    public void ShowUI_PassiveUpgrade()
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(true);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);

        passiveUpgradePanel.Update_PassiveUpgradePanel();

    }

    /// <summary>
    /// Shows the pet rental screen and runs Init_UIRentPet on each opening.
    /// </summary>
    public void ShowUI_RentPet()
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(true);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);

        rentPetPanel.Init_UIRentPet();
    }

    /// <summary>
    /// Shows the donation screen and forwards the ActiveObject_Donate given by the caller to
    /// Update_Donate as the last step.
    /// </summary>
    public void ShowUI_Donate(ActiveObject_Donate donateNPC)
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(true);
        storePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);
        donatePanel.Update_Donate(donateNPC);
    }

    /// <summary>
    /// Shows the store and refreshes it with Update_Store each time it opens.
    /// </summary>
    public void ShowUI_Store()
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(true);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);


        storePanel.Update_Store();
    }
    /// <summary>
    /// Shows the tutorial and hands cb to StartTutorial. The callback is not invoked here, so when
    /// it runs is left to the tutorial panel.
    /// </summary>
    public void ShowUI_Tutorial(Action cb)
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(true);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);

        tutorialPanel.StartTutorial(cb);
    }
    /// <summary>
    /// Shows the item crafter and runs Init_ItemCrafter. itemCraft_Craft_Panel is outside the set,
    /// so an open craft detail stays visible over this screen.
    /// </summary>
    public void ShowUI_ItemCrafter()
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(true);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);
        itemCrafterPanel.Init_ItemCrafter();
    }

    /// <summary>
    /// Shows the wishing pool and forwards the given ActiveObject_Base to Show_WishingPool as the
    /// last step.
    /// </summary>
    public void ShowUI_WishingPool(ActiveObject_Base wishpoolnpc)
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(true);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);
        wishingPoolPanel.Show_WishingPool(wishpoolnpc);
    }

    /// <summary>
    /// Shows the difficulty screen and runs Init_UI_Difficulty once the panel is active.
    /// </summary>
    public void ShowUI_Difficulty()
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(true);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);

        difficultyPanel.Init_UI_Difficulty();
    }

    /// <summary>
    /// Shows the potion table and refreshes it with Update_PotionTable each time it opens.
    /// </summary>
    public void ShowUI_PotionTable()
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(true);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);

        potionTablePanel.Update_PotionTable();
    }

    /// <summary>
    /// Shows the hair salon, then runs InitUI_HairSaloon and Update_HairSaloon_Portrait in that
    /// fixed order on each opening.
    /// </summary>
    public void ShowUI_HairSaloon()
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(true);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);

        hairSaloonPanel.InitUI_HairSaloon();
        hairSaloonPanel.Update_HairSaloon_Portrait();
    }

    /// <summary>
    /// Forwards isShowAchievement to UpdateUI_Achievement; the same panel is activated whatever the
    /// flag's value.
    /// </summary>
    public void ShowUI_Achievement(bool isShowAchievement)
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(true);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(false);

        achievementPanel.UpdateUI_Achievement(isShowAchievement);
    }

    /// <summary>
    /// type picks which text frame update runs: 0 to 3 call Tutorial01 to Tutorial04, and 4 calls
    /// Tutorial06, so no value here reaches Tutorial05. Any other value, such as 5 or -1, leaves
    /// the frame active with no update call, showing whatever it held before.
    /// </summary>
    public void ShowUI_TutorialTextFrame(int type)
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(true);
        arenaTowerPanel.gameObject.SetActive(false);

        if (type == 0)
        {
            textFramePanel.UpdateUI_TextFrame_Tutorial01();
        }
        else if (type == 1)
        {
            textFramePanel.UpdateUI_TextFrame_Tutorial02();
        }
        else if (type == 2)
        {
            textFramePanel.UpdateUI_TextFrame_Tutorial03();
        }
        else if (type == 3)
        {
            textFramePanel.UpdateUI_TextFrame_Tutorial04();
        }
        else if (type == 4)
        {
            textFramePanel.UpdateUI_TextFrame_Tutorial06();
        }
    }

    /// <summary>
    /// Shows the arena tower panel and refreshes it with UpdateUI_ArenaTowerManager after the rest
    /// of the set is hidden.
    /// </summary>
    public void ShowUI_ArenaTowerPanel()
    {
        hotUpdatePanel.gameObject.SetActive(false);

        loginPanel.gameObject.SetActive(false);
        titlePanel.gameObject.SetActive(false);
        loadingPanel.gameObject.SetActive(false);
        RemoveCombatFieldPanel();
        pasuePanel.gameObject.SetActive(false);
        finishePanel.gameObject.SetActive(false);
        talentPanel.gameObject.SetActive(false);
        equipUpgradepanel.gameObject.SetActive(false);
        adloadingPanel.gameObject.SetActive(false);
        languagePanel.gameObject.SetActive(false);
        multiPlayPanel.gameObject.SetActive(false);
        wheelLotteryPanel.gameObject.SetActive(false);
        showBossPanel.gameObject.SetActive(false);
        adConfirmPanel.gameObject.SetActive(false);
        monsterLibPanel.gameObject.SetActive(false);
        passiveUpgradePanel.gameObject.SetActive(false);
        rentPetPanel.gameObject.SetActive(false);
        donatePanel.gameObject.SetActive(false);
        storePanel.gameObject.SetActive(false);
        logPanel.gameObject.SetActive(false);
        tutorialPanel.gameObject.SetActive(false);
        itemCrafterPanel.gameObject.SetActive(false);
        wishingPoolPanel.gameObject.SetActive(false);
        difficultyPanel.gameObject.SetActive(false);
        potionTablePanel.gameObject.SetActive(false);
        hairSaloonPanel.gameObject.SetActive(false);
        achievementPanel.gameObject.SetActive(false);
        textFramePanel.gameObject.SetActive(false);
        arenaTowerPanel.gameObject.SetActive(true);

        arenaTowerPanel.UpdateUI_ArenaTowerManager();
    }

    /// <summary>
    /// Works as an overlay like PurchaseItem, hiding nothing. showIdx defaults to -1 and is
    /// forwarded unchanged to UI_ShowPromotionPack.
    /// </summary>
    public void ShowUI_PromotionPack(int showIdx = -1)
    {
        promotionPackPanel.gameObject.SetActive(true);
        promotionPackPanel.UI_ShowPromotionPack(showIdx);
    }

    /// <summary>
    /// Hides only the viewer. Pooled items keep their state until the next BTNCallback_ShowLog
    /// hides and rebuilds them.
    /// </summary>
    public void BTNCallback_CloseLog()
    {
        logShowPanel.SetActive(false);
    }

    /// <summary>
    /// Rebuilds the log viewer from LogCather's three lists, laying items in one column from the
    /// top down and then sizing the content container to fit. The pool is reused, so opening the
    /// viewer repeatedly creates new items only when there are more entries than ever before.
    /// </summary>
    public void BTNCallback_ShowLog()
    {
        logShowPanel.SetActive(true);

        // Every pooled item is hidden first, so GetLogText hands them back in list order and
        // creates new ones only once the pool runs out.
        for (int i = 0; i < logTextList.Count; i++)
        {
            logTextList[i].gameObject.SetActive(false);
        }

        // This is the running offset of the next item; at the end it becomes the content height.
        float totalheight = 0;
        // Errors are laid out first, then warnings, then plain logs, and within each group entries
        // keep LogCather's list order.
        for (int i = 0; i < LogCather.instance.errorOutput.Count; i++)
        {
            Image go = GetLogText();
            // Error items get their own tint and warnings another; the plain log loop sets no
            // colour, so those items keep whatever colour their Image already has.
            go.color = new Color(1f, 0.5921569f, 0.5921569f, 1f);
            // The text is the message, the repeat count in brackets, a blank line and then the
            // stack. For log "Missing key", count 3 and stack "at A\nat B", it reads Missing
            // key[3], an empty line, then the two stack lines.
            go.GetComponentInChildren<Text>().text = LogCather.instance.errorOutput[i].log + "[" + LogCather.instance.errorOutput[i].count + "]"
                + "\n\n"
                + LogCather.instance.errorOutput[i].stack;
            // Height comes only from the stack's line count. Split('\n') on "at A\nat B" gives 2
            // parts, so the item is 2 * 20 + 40 = 80 high. A stack ending in a newline adds one
            // empty part, and an empty stack still counts as one line, giving 60.
            string[] lines = LogCather.instance.errorOutput[i].stack.Split('\n');
            go.rectTransform.sizeDelta = new Vector2(1700, 1000);
            go.rectTransform.sizeDelta = new Vector2(1700, lines.Length * 20 + 40);
            // Each item sits at the negative running total, so items stack in one column. After an
            // 80-high first item at y = 0, the total grows by 80 + 10 = 90, and the next item sits
            // at y = -90.
            go.rectTransform.anchoredPosition = new Vector2(0, -totalheight);
            totalheight += lines.Length * 20 + 40 + 10;

        }
        // Warnings use the same layout and keep adding to the same total, so they follow directly
        // below the last error.
        for (int i = 0; i < LogCather.instance.warningOutput.Count; i++)
        {
            Image go = GetLogText();
            go.color = new Color(1f, 0.972549f, 0.5803922f, 1f);
            go.GetComponentInChildren<Text>().text = LogCather.instance.warningOutput[i].log + "[" + LogCather.instance.warningOutput[i].count + "]"
              + "\n\n"
              + LogCather.instance.warningOutput[i].stack;
            string[] lines = LogCather.instance.warningOutput[i].stack.Split('\n');
            go.rectTransform.sizeDelta = new Vector2(1700, 1000);
            go.rectTransform.sizeDelta = new Vector2(1700, lines.Length * 20 + 40);
            go.rectTransform.anchoredPosition = new Vector2(0, -totalheight);
            totalheight += lines.Length * 20 + 40 + 10;
        }
        // Plain logs use the same layout again and come last, below the warnings.
        for (int i = 0; i < LogCather.instance.logOutput.Count; i++)
        {
            Image go = GetLogText();
            go.GetComponentInChildren<Text>().text = LogCather.instance.logOutput[i].log + "[" + LogCather.instance.logOutput[i].count + "]"
              + "\n\n"
              + LogCather.instance.logOutput[i].stack;
            string[] lines = LogCather.instance.logOutput[i].stack.Split('\n');
            go.rectTransform.sizeDelta = new Vector2(1700, 1000);
            go.rectTransform.sizeDelta = new Vector2(1700, lines.Length * 20 + 40);
            go.rectTransform.anchoredPosition = new Vector2(0, -totalheight);
            totalheight += lines.Length * 20 + 40 + 10;
        }

        // The content container gets the summed height, which includes the 10-unit gap after the
        // last item; with no entries at all it becomes 0 high.
        logTextPrefab.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(1700, totalheight);
    }

    /// <summary>
    /// Returns an active log item: either the first inactive one in logTextList, reactivated, or a
    /// new clone of logTextPrefab added to the list. A pooled item counts as free only while its
    /// GameObject is inactive, so items handed out are not reused until BTNCallback_ShowLog hides
    /// them again.
    /// </summary>
    public Image GetLogText()
    {
        for (int i = 0; i < logTextList.Count; i++)
        {
            if (logTextList[i].gameObject.activeSelf == false)
            {
                logTextList[i].gameObject.SetActive(true);
                return logTextList[i];
            }
        }

        // The template itself is never added or activated here. The clone copies the template's
        // active state, so new items are visible only if the template object is active.
        GameObject go = GameObject.Instantiate(logTextPrefab);
        // The clone goes under the same parent as the template, which is the content whose height
        // BTNCallback_ShowLog sets.
        go.transform.SetParent(logTextPrefab.transform.parent);
        // SetParent keeps the world transform by default, which can leave a local scale other than
        // one under a scaled canvas; resetting it gives every clone a local scale of one.
        go.transform.localScale = Vector3.one;
        // The first Image found on the clone or its children is what the pool stores, and it is
        // the object whose GameObject is later toggled.
        Image goi = go.GetComponentInChildren<Image>();
        logTextList.Add(goi);
        return goi;
    }

    /// <summary>
    /// Moves the combat field 10000 units away on both axes of its anchored position instead of
    /// deactivating it. It leaves view while its GameObject, components and any running coroutines
    /// stay active. ShowCombatFieldPanel undoes this by setting the position back to zero, so zero
    /// has to be the panel's resting anchored position.
    /// </summary>
    void RemoveCombatFieldPanel()
    {
        combatfieldPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(10000, 10000);
    }

    /// <summary>
    /// Brings the combat field back to the zero anchored position and, unless the field is an arena
    /// tower, rebuilds the daily mission marker from RuntimeDataManager.dailyMissionData and
    /// TimeManager.
    /// </summary>
    void ShowCombatFieldPanel()
    {
        combatfieldPanel.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;

        // The arena tower skips the mission refresh, so missionGO and missionFinishIcon keep their
        // earlier state; ShowUI_CombatField_NewZone then hides missionGO for that type.
        if (RuntimeDataManager.combatFieldData.combatFieldType != EnumDefine.ENUM_CombatFieldType.E_ArenaTower)
        {
            // Both are reset before the loop, so each showing starts from hidden and only the
            // current mission list can turn them on.
            combatfieldPanel.missionGO.gameObject.SetActive(false);
            combatfieldPanel.missionFinishIcon.gameObject.SetActive(false);
            bool noMission = false;
            // One non-null mission is enough to show missionGO, any finished one shows the icon in
            // red, and any null slot sets noMission. For slots [finished, null], the marker shows,
            // the icon turns red and noMission becomes true. An empty list shows nothing and
            // leaves noMission false.
            for (int i = 0; i < RuntimeDataManager.dailyMissionData.dailyMissionList.Length; i++)
            {
                if (RuntimeDataManager.dailyMissionData.dailyMissionList[i] != null)
                {
                    combatfieldPanel.missionGO.gameObject.SetActive(true);
                    if (RuntimeDataManager.dailyMissionData.dailyMissionList[i].isFinished == true)
                    {
                        combatfieldPanel.missionFinishIcon.gameObject.SetActive(true);
                        combatfieldPanel.missionFinishIcon.GetComponent<Image>().color = Color.red;
                    }
                }
                else
                {
                    noMission = true;
                }
            }

            // This check is skipped while TimeManager reports a disconnect, so the icon can then
            // only be red or hidden.
            if (TimeManager.isDisconnet == false)
            {
                double timeDif = TimeManager.GetDailyMissionTimeDif();
                // This needs both a zero or negative time difference and at least one empty slot.
                // It then shows the icon in yellow, replacing red if a finished mission set it.
                // With slots [null, null] the icon can show while missionGO stays hidden.
                if (timeDif <= 0 && noMission)
                {
                    combatfieldPanel.missionFinishIcon.gameObject.SetActive(true);
                    combatfieldPanel.missionFinishIcon.GetComponent<Image>().color = Color.yellow;
                }
            }
        }
    }

}
