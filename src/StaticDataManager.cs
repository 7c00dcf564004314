/*
 * Loads the game's static tables from JSON text assets into static fields. LoadAllData must run
 * before any field is read, since each stays null until then. Each table class wraps one array
 * that JsonUtility fills from the JSON key of the same name. Its lookups run a linear Array.Find
 * over that array, and the first match wins when ids repeat.
 */
using UnityEngine;

/// <summary>
/// The game's static data, read from the JSON files under Resources/StaticData.
/// </summary>
public class StaticDataManager
{
    public static StaticData_LanguageLib languageLib;
    public static StaticData_LootItemLib lootItemLib;
    public static StaticData_AchievementLib achievementLib;
    public static StaticData_SceneLib sceneLib;
    public static StaticData_RoleLib roleLib;
    public static StaticData_DailyMissionLib dailyMissionLib;

    public static void LoadAllData()
    {
        languageLib = Load<StaticData_LanguageLib>("Language");
        lootItemLib = Load<StaticData_LootItemLib>("LootItem");
        achievementLib = Load<StaticData_AchievementLib>("Achievement");
        sceneLib = Load<StaticData_SceneLib>("Scene");
        roleLib = Load<StaticData_RoleLib>("Role");
        dailyMissionLib = Load<StaticData_DailyMissionLib>("DailyMission");
    }

    /// <summary>
    /// Resources.Load gives null for a missing asset, so .text then throws. For example, "Role"
    /// reads the text asset Resources/StaticData/Role.
    /// </summary>
    static T Load<T>(string name)
    {
        return JsonUtility.FromJson<T>(Resources.Load<TextAsset>("StaticData/" + name).text);
    }
}

/// <summary>
/// JsonUtility fills arrays of this class inside a table only because it is Serializable, and each
/// field name must equal its JSON key.
/// </summary>
[System.Serializable]
public class StaticData_LanguageItem
{
    public string key;
    public string text;
}

[System.Serializable]
public class StaticData_LanguageLib
{
    public StaticData_LanguageItem[] languageList;

    /// <summary>
    /// Returns the key itself when no entry matches, so an absent translation shows up as its key.
    /// For example, a missing "uiText_Finished_Win" displays exactly that string.
    /// </summary>
    public string GetLanaguage(string key)
    {
        StaticData_LanguageItem item = System.Array.Find(languageList, l => l.key == key);
        return item == null ? key : item.text;
    }
}

[System.Serializable]
public class StaticData_LootItem
{
    public int itemId;
    /// <summary>
    /// JsonUtility reads enum fields as their underlying integers, so the JSON holds numbers here,
    /// not enum names.
    /// </summary>
    public EnumDefine.ENUM_ItemType itemType;
    public EnumDefine.ENUM_EquipType equipType;
}

[System.Serializable]
public class StaticData_LootItemLib
{
    public StaticData_LootItem[] lootItemList;

    /// <summary>
    /// Gives null when no item has this id.
    /// </summary>
    public StaticData_LootItem GetLootItemById(int id)
    {
        return System.Array.Find(lootItemList, l => l.itemId == id);
    }
}

[System.Serializable]
public class StaticData_AchievementItem
{
    public int achievementId;
    public EnumDefine.ENUM_AchievementType achievementType;
    public string param1;
}

[System.Serializable]
public class StaticData_AchievementLib
{
    public StaticData_AchievementItem[] achievementList;
}

[System.Serializable]
public class StaticData_SceneItem
{
    public int sceneId;
    public string scenePath;
    public int exitCount;
    public EnumDefine.ENUM_SceneThemeType themeType;
    public EnumDefine.ENUM_SceneType sceneType;
    public int width;
    public int height;
}

[System.Serializable]
public class StaticData_SceneLib
{
    public StaticData_SceneItem[] sceneList;

    public StaticData_SceneItem GetSceneDataById(int id)
    {
        return System.Array.Find(sceneList, s => s.sceneId == id);
    }
}

[System.Serializable]
public class StaticData_RoleItem
{
    public int roleId;
    public string name;
}

[System.Serializable]
public class StaticData_RoleLib
{
    public StaticData_RoleItem[] roleList;

    public StaticData_RoleItem GetRoleItemById(int id)
    {
        return System.Array.Find(roleList, r => r.roleId == id);
    }
}

[System.Serializable]
public class StaticData_DailyMissionItem
{
    public int missionId;
    public EnumDefine.ENUM_DailyMissionType dailyMissionType;
    public string[] param1List;
    public int targetCount;
}

[System.Serializable]
public class StaticData_DailyMissionLib
{
    public StaticData_DailyMissionItem[] dailyMissionList;

    public StaticData_DailyMissionItem GetDailyMissionById(int id)
    {
        return System.Array.Find(dailyMissionList, d => d.missionId == id);
    }
}

/// <summary>
/// LoadAllData loads no table of this class, and price is a string that is shown as written.
/// </summary>
[System.Serializable]
public class StaticData_ProductItem
{
    public string productId;
    public string productName;
    public string price;
}
