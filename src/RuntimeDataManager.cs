/*
 * Each save part is a RuntimeData_Base subclass held in a static field and stored under its type
 * name unless it overrides the file name. LoadAllData reads every part from its file. When the
 * world part's device id differs from this device's, every part is replaced by defaults, the id is
 * stamped, and every part but the combat field is written back. Parts are saved through
 * UpdateUserData's flags or by their own change methods that call SaveData. Because JSON text is
 * read over a fresh object, fields absent from a file keep their defaults.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The player's saves: each part is JSON text in its own file under Config.RuntimeData_PersistentPath.
/// </summary>
public class RuntimeDataManager
{
    public static RuntimeData_World worldData;
    public static RuntimeData_Equip equipData;
    public static RuntimeData_Pet petData;
    public static RuntimeData_ResourceItem resouceItemData;
    public static RuntimeData_Talent talentData;
    public static RuntimeData_Passive passiveData;
    public static RuntimeData_Achievement achievementData;
    public static RuntimeData_ArenaTower arenaTowerData;
    public static RuntimeData_DailyMission dailyMissionData;
    /// <summary>
    /// The current run's part, which GameStarter replaces with a new object when a new run starts.
    /// </summary>
    public static RuntimeData_CombatField combatFieldData;

    //set when the saves were made on another device and have been reset
    public static bool isRemoveSaveData = false;

    public static void LoadAllData()
    {
        // Files are read first so the stored device id can be compared with this device's.
        LoadAllParts(true);
        // On a first launch with no world file the id is empty, which also differs, so the parts
        // start from defaults and are then saved with this device's id.
        if (worldData.deviceUniqueId != Config.GetUniqueID())
        {
            // The flag is set only when an earlier id was stored; an empty id means a first
            // launch, not a move to another device.
            isRemoveSaveData = !string.IsNullOrEmpty(worldData.deviceUniqueId);
            // Reading with isFromFile false discards every part just read, the other files'
            // contents included.
            LoadAllParts(false);
            worldData.deviceUniqueId = Config.GetUniqueID();
            UpdateUserData(true, true, true, true, true, true, true, true);
            // The arena tower part has no flag in UpdateUserData, so it is saved on its own; the
            // combat field part is not written here.
            arenaTowerData.SaveData();
        }
    }

    static void LoadAllParts(bool isFromFile)
    {
        worldData = Load<RuntimeData_World>(isFromFile);
        equipData = Load<RuntimeData_Equip>(isFromFile);
        petData = Load<RuntimeData_Pet>(isFromFile);
        resouceItemData = Load<RuntimeData_ResourceItem>(isFromFile);
        talentData = Load<RuntimeData_Talent>(isFromFile);
        passiveData = Load<RuntimeData_Passive>(isFromFile);
        achievementData = Load<RuntimeData_Achievement>(isFromFile);
        arenaTowerData = Load<RuntimeData_ArenaTower>(isFromFile);
        dailyMissionData = Load<RuntimeData_DailyMission>(isFromFile);
        combatFieldData = Load<RuntimeData_CombatField>(isFromFile);
    }

    static T Load<T>(bool isFromFile) where T : RuntimeData_Base, new()
    {
        // new T() carries the field defaults, and a missing file leaves them as they are.
        T data = new T();
        if (isFromFile && File.Exists(data.FilePath()))
        {
            data.ResetDataByText(File.ReadAllText(data.FilePath()));
        }
        return data;
    }

    public static void SaveCurrentCombatFieldData()
    {
        combatFieldData.SaveData();
    }

    public static void UpdateUserData(bool world, bool equip, bool pet, bool resource, bool talent, bool passive, bool achievement, bool dailyMission)
    {
        if (world) worldData.SaveRuntimeData();
        if (equip) equipData.SaveData();
        if (pet) petData.SaveData();
        if (resource) resouceItemData.SaveData();
        if (talent) talentData.SaveData();
        if (passive) passiveData.SaveData();
        if (achievement) achievementData.SaveData();
        if (dailyMission) dailyMissionData.SaveData();
    }
}

[System.Serializable]
public class RuntimeData_Base
{
    public string FilePath()
    {
        // For example, RuntimeData_Pet saves to the persistent path plus "RuntimeData_Pet.txt".
        return Config.RuntimeData_PersistentPath + FileName();
    }

    protected virtual string FileName()
    {
        return GetType().Name + ".txt";
    }

    public string GetSaveDataText()
    {
        return JsonUtility.ToJson(this);
    }

    public void ResetDataByText(string text)
    {
        // Only the fields present in the text are overwritten; all others keep their current
        // values.
        JsonUtility.FromJsonOverwrite(text, this);
    }

    public void SaveData()
    {
        // Creates the save folder if it is missing before the file is written.
        Directory.CreateDirectory(Path.GetDirectoryName(FilePath()));
        File.WriteAllText(FilePath(), GetSaveDataText());
    }

    /// <summary>
    /// The item is added only when absent, so repeated unlocks leave no duplicates; with isSave the
    /// part is saved even when nothing was added.
    /// </summary>
    protected void Unlock<T>(List<T> list, T item, bool isSave)
    {
        if (!list.Contains(item))
        {
            list.Add(item);
        }
        if (isSave)
        {
            SaveData();
        }
    }
}

[System.Serializable]
public class RuntimeData_World : RuntimeData_Base
{
    public string deviceUniqueId;
    public int curMainPlayerSoul;
    public EnumDefine.ENUM_Difficuty curDifficuty;
    public bool isHairUnlocked;
    public bool isFinished;
    public Vec2 kdData;
    public long lastGiftTicks;
    public bool isNewGift;

    public string GetSaveDataString()
    {
        return GetSaveDataText();
    }

    public void ResetData(string text)
    {
        ResetDataByText(text);
    }

    public void SaveRuntimeDataByString(string text)
    {
        // The text is written to the world file as given; the in-memory fields stay unchanged
        // until the file is read again.
        File.WriteAllText(FilePath(), text);
    }

    public void SaveRuntimeData()
    {
        SaveData();
    }

    /// <summary>
    /// With isSave false, the new soul lives only in memory until the part is saved.
    /// </summary>
    public void SetCurSoul(int soul, bool isSave)
    {
        curMainPlayerSoul = soul;
        if (isSave)
        {
            SaveData();
        }
    }

    public void UnlockHair()
    {
        isHairUnlocked = true;
        SaveData();
    }

    public void SetIsFinished()
    {
        // Not saved here, so a caller has to save the world part afterwards.
        isFinished = true;
    }

    //x kills, y deaths
    public void UpdateKDData(Vec2 kd)
    {
        // Adds to the running totals: (5, 2) plus (3, 1) gives (8, 3).
        kdData = new Vec2(kdData.x + kd.x, kdData.y + kd.y);
    }
}

[System.Serializable]
public class RuntimeData_Equip : RuntimeData_Base
{
    public List<int> unlockedEquipList = new List<int>();
    public List<EnumDefine.ENUM_EquipType> unlockedEquipTypeList = new List<EnumDefine.ENUM_EquipType>();

    public void UnlockEquip(int equipId)
    {
        // Saves at once.
        Unlock(unlockedEquipList, equipId, true);
    }

    public void UnlockEquipType(EnumDefine.ENUM_EquipType equipType)
    {
        // Saves at once.
        Unlock(unlockedEquipTypeList, equipType, true);
    }
}

[System.Serializable]
public class RuntimeData_Pet : RuntimeData_Base
{
    public List<int> unlockedPetList = new List<int>();

    public void UnlockPet(int petId)
    {
        // Saves at once.
        Unlock(unlockedPetList, petId, true);
    }
}

[System.Serializable]
public class RuntimeData_Passive : RuntimeData_Base
{
    public List<int> unlockedPassiveList = new List<int>();

    public void UnlockPassive(int passiveId)
    {
        // Saves at once.
        Unlock(unlockedPassiveList, passiveId, true);
    }
}

[System.Serializable]
public class RuntimeData_Achievement : RuntimeData_Base
{
    public List<int> unlockedAchievementList = new List<int>();

    /// <summary>
    /// isSave false lets a caller unlock several achievements and save once.
    /// </summary>
    public void UnlockAchievement(int achievementId, bool isSave)
    {
        Unlock(unlockedAchievementList, achievementId, isSave);
    }
}

[System.Serializable]
public class RuntimeData_Talent : RuntimeData_Base
{
    //x talent id, y level
    public List<Vec2> talentLevelList = new List<Vec2>();
}

[System.Serializable]
public class RuntimeData_ResourceItem : RuntimeData_Base
{
    //x item id, y count
    public List<Vec2> resourceList = new List<Vec2>();

    /// <summary>
    /// Entries merge by item id in x, adding the counts, and unknown ids are appended. Existing (7,
    /// 5) plus (7, 3) gives (7, 8), and an input of (9, 1), (9, 2) gives (9, 3), because the first
    /// is stored before the second is looked up. The part is saved once, after the whole list.
    /// </summary>
    public void AddResource(List<Vec2> itemList)
    {
        foreach (Vec2 item in itemList)
        {
            int idx = resourceList.FindIndex(r => r.x == item.x);
            if (idx < 0)
            {
                resourceList.Add(item);
            }
            else
            {
                resourceList[idx] = new Vec2(item.x, resourceList[idx].y + item.y);
            }
        }
        SaveData();
    }
}

[System.Serializable]
public class RuntimeData_ArenaTower : RuntimeData_Base
{
    /// <summary>
    /// A fresh part starts with a full set of tickets.
    /// </summary>
    public int curTicket = Config.ARENATOWER_TICKET_MAX;
    //when the ticket now refilling started to count
    public long lastTicketTicks;
    public int maxLayer;
    public int maxEnemyCount;
    public int maxLayer_Hard;
    public int maxEnemyCount_Hard;

    public void SubTicket()
    {
        // The refill clock starts only when a ticket is spent from full. Spending from 2 keeps the
        // earlier start, so the ticket already refilling keeps counting.
        if (curTicket >= Config.ARENATOWER_TICKET_MAX)
        {
            // DateTime.Now gives local time.
            lastTicketTicks = System.DateTime.Now.Ticks;
        }
        curTicket--;
        SaveData();
    }

    public void RecheckArenaAchievement()
    {
        foreach (StaticData_AchievementItem achievement in StaticDataManager.achievementLib.achievementList)
        {
            if (achievement.achievementType == EnumDefine.ENUM_AchievementType.E_ArenaTowerLayer)
            {
                // param1 holds a difficulty name and a layer, such as "Hard,10". With
                // maxLayer_Hard at 12 the achievement unlocks; any difficulty other than Normal
                // reads the hard records.
                string[] param1 = DataUtils.SplitStringToStringList(achievement.param1);
                EnumDefine.ENUM_Difficuty difficulty = (EnumDefine.ENUM_Difficuty)System.Enum.Parse(typeof(EnumDefine.ENUM_Difficuty), param1[0]);
                int layer = difficulty == EnumDefine.ENUM_Difficuty.Normal ? maxLayer : maxLayer_Hard;
                if (layer >= Fun.GetInt(param1[1]))
                {
                    // Unlocking again adds no duplicate, but the achievement part is saved each
                    // time a threshold is met.
                    RuntimeDataManager.achievementData.UnlockAchievement(achievement.achievementId, true);
                }
            }
        }
    }
}

[System.Serializable]
public class RuntimeData_DailyMissionItem
{
    public int missionId;
    public int count;
    public bool isFinished;

    public StaticData_DailyMissionItem GetDailyMissionData()
    {
        return StaticDataManager.dailyMissionLib.GetDailyMissionById(missionId);
    }

    public void AddCount(int n)
    {
        count += n;
        // Re-evaluated on every add against the mission's target count. With a target of 5, a
        // count of 4 plus 1 finishes the mission.
        isFinished = count >= GetDailyMissionData().targetCount;
    }
}

[System.Serializable]
public class RuntimeData_DailyMission : RuntimeData_Base
{
    //fixed slots, null is an empty slot
    public RuntimeData_DailyMissionItem[] dailyMissionList = new RuntimeData_DailyMissionItem[3];
    public long lastRefreshTicks;
}

[System.Serializable]
public class RuntimeData_CombatField : RuntimeData_Base
{
    public EnumDefine.ENUM_CombatFieldType combatFieldType = EnumDefine.ENUM_CombatFieldType.E_ElevatorRoom;
    public int curLevel;
    //1-based index into themeList
    public int curScenePrefixIdx;
    /// <summary>
    /// Defaults to every theme in declaration order, E_Forest then E_Castle. ResetLevelList raises
    /// curScenePrefixIdx before reading it, so a new elevator run's first scene list uses E_Forest.
    /// </summary>
    public List<EnumDefine.ENUM_SceneThemeType> themeList = new List<EnumDefine.ENUM_SceneThemeType>((EnumDefine.ENUM_SceneThemeType[])System.Enum.GetValues(typeof(EnumDefine.ENUM_SceneThemeType)));
    public List<int> unlockedEquipList = new List<int>();
    public List<int> unlockedPassiveList = new List<int>();
    public int mainPlayerGetSoul;
    //x kills, y deaths
    public Vec2 kdData;

    /// <summary>
    /// A fixed file name in place of the type name.
    /// </summary>
    protected override string FileName()
    {
        return "combatFieldSaveData.txt";
    }
}
