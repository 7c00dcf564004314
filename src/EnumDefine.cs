/*
 * Shared enums for difficulty, run kind, theme, scene kind, items, equipment, achievements and
 * daily missions. Alongside them are small helpers: a tolerant int parser, a comma splitter, an
 * int pair, and Config with its constants, save path and device id.
 */
using UnityEngine;

public class EnumDefine
{
    public enum ENUM_Difficuty { Normal, Hard }
    public enum ENUM_CombatFieldType { E_ElevatorRoom, E_ArenaTower }
    public enum ENUM_SceneThemeType { E_Forest, E_Castle }
    public enum ENUM_SceneType { E_Normal, E_Treasure, E_Arena, E_Hall }
    public enum ENUM_ItemType { E_Resource, E_EquipWPN, E_EquipArmor }
    public enum ENUM_EquipType { E_None, E_Sword, E_Axe, E_Armor }
    public enum ENUM_AchievementType { E_FinishSceneCnt, E_WeaponFinishGame, E_ArenaTowerLayer }
    public enum ENUM_DailyMissionType { E_FinishScene }
}

public class Fun
{
    public static int GetInt(string str)
    {
        int value;
        // Empty or non-numeric text gives 0, so "abc" and "0" read the same.
        return int.TryParse(str, out value) ? value : 0;
    }
}

public class DataUtils
{
    public static string[] SplitStringToStringList(string str)
    {
        // Nothing is trimmed or removed, so "1, 2," gives "1", " 2" and "".
        return str.Split(',');
    }
}

[System.Serializable]
public struct Vec2
{
    public int x;
    public int y;

    public Vec2(int x, int y)
    {
        this.x = x;
        this.y = y;
    }
}

public class Config
{
    public static int OPENFRAMECHANCE_FIRSTHALL = 0;
    public static int OPENFRAMECHANCE_HALL = 0;
    public static int OPENFRAMECHANCE_PET = 0;
    public static int OPENFRAMECHANCE_WPN = 0;

    public const int ARENATOWER_TICKET_MAX = 3;
    //seconds until one arena tower ticket is refilled
    public const int ARENATOWER_TICKET_REFILL_SEC = 3600;

    public static string RuntimeData_PersistentPath
    {
        // The trailing slash lets file names be appended directly.
        get { return Application.persistentDataPath + "/"; }
    }

    public static string GetUniqueID()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }
}
