/*
 * The player role adds soul, a chest bonus chance, equipment, an item-count inventory and the exit
 * it last walked into. Moving out disables input and, on the master, hands that exit to
 * MultiPlay_Logic; entering the treasure zone makes the exit's next zone current and re-enables
 * input. CombatFieldUtils applies a picked-up loot item to a player.
 */
using UnityEngine;
using System.Collections.Generic;

public class CombatRole_Player : CombatRole
{
    public int soul = 0;
    //percent chance of a second chest
    public int doubleChest = 0;
    public CombatRole_EquipManager equipManager = new CombatRole_EquipManager();
    public CombatRole_Inventory inventory = new CombatRole_Inventory();
    [System.NonSerialized]
    public CombatField_ZoneItem_Leave curLeaveZone;

    public Vector2 positionV2
    {
        // The transform's z is dropped.
        get { return transform.position; }
    }

    [PunRPC]
    public void AdjustSoulNetwork(int delta)
    {
        // Delta may be negative.
        soul += delta;
    }

    public void OnPlayerMoveOut()
    {
        PlayerInput.DisableInput();
        if (PhotonNetwork.isMasterClient)
        {
            MultiPlay_Logic.instance.OnPlayerMoveOutFinished(curLeaveZone);
        }
    }

    public void OnMoveInTreausreZone()
    {
        // curLeaveZone must already be set by an exit the player walked into, and that exit needs
        // a nextZone, which GameStarter sets on every exit but the first when a treasure zone is
        // loaded.
        CombatFieldInfo.instance.curZone = curLeaveZone.nextZone;
        transform.position = CombatFieldInfo.instance.curZone.GetStartPos();
        PlayerInput.EnableInput();
    }
}

[System.Serializable]
public class CombatRole_EquipManager
{
    public StaticData_LootItem weaponData;
    public StaticData_LootItem armorData;
    public string enchant;
    public float lastSkillTime;
}

[System.Serializable]
public class CombatRole_Inventory
{
    //item id -> count
    public Dictionary<int, int> inventoryDic = new Dictionary<int, int>();
}

public class CombatFieldUtils
{
    /// <summary>
    /// A resource goes into the inventory; a weapon or armour is equipped with its enchant
    /// (param1) and last skill time (param2).
    /// </summary>
    public static void ActiveLootItemForRole(CombatRole_Player role, StaticData_LootItem lootData, string param1, string param2)
    {
        if (lootData.itemType == EnumDefine.ENUM_ItemType.E_Resource)
        {
            int count;
            // For a new id, TryGetValue leaves count at 0, so the first pickup stores 1.
            role.inventory.inventoryDic.TryGetValue(lootData.itemId, out count);
            role.inventory.inventoryDic[lootData.itemId] = count + 1;
            return;
        }
        // Any item that is neither a resource nor a weapon goes into the armour slot.
        if (lootData.itemType == EnumDefine.ENUM_ItemType.E_EquipWPN)
        {
            role.equipManager.weaponData = lootData;
        }
        else
        {
            role.equipManager.armorData = lootData;
        }
        role.equipManager.enchant = param1;
        // Text that does not parse leaves lastSkillTime at 0.
        float.TryParse(param2, out role.equipManager.lastSkillTime);
    }
}
