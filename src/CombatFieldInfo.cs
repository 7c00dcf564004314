/*
 * Keeps the combat field's current zone and main player on a static instance set in Awake. It also
 * spawns equipment loot over the network, copying the item data, enchant and last skill time onto
 * the new object.
 */
using UnityEngine;

public class CombatFieldInfo : MonoBehaviour
{
    public static CombatFieldInfo instance;

    [System.NonSerialized]
    public CombatRole_Player mainPlayer;
    [System.NonSerialized]
    public CombatField_Zone curZone;

    void Awake()
    {
        instance = this;
    }

    public void AddLootEquipment(StaticData_LootItem lootData, Vector3 spawnPos, string enchant, float lastSkillTime)
    {
        GameObject newGO = PhotonNetwork.Instantiate("LootItem/LootItem_Equipment", spawnPos, Quaternion.identity, 0);
        LootItem_Equipment loot = newGO.GetComponent<LootItem_Equipment>();
        loot.itemData = lootData;
        loot.enchant = enchant;
        loot.lastSkillTime = lastSkillTime;
    }
}
