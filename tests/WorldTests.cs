/*
 * Calls the multiplayer logic RPC handlers by name with string arguments, then checks spawned
 * objects, player equipment, UI panels and time scale. Most tests start a run so a Player exists,
 * and timed effects are checked by advancing the scene with Scene.Run.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : GameTest
{
    /// <summary>
    /// RPC arguments are strings, so objects are passed as their PhotonView id in text.
    /// </summary>
    static string ViewOf(Component c)
    {
        return c.GetComponent<PhotonView>().viewID.ToString();
    }

    [Fact]
    public void ChestOpensOnTheMasterAndMissingViewsDoNothing()
    {
        StartRun();
        Scene.Rpc("MultiPlay_Logic", "SpawnChest", "99", "5,5");
        ActiveObject_Chest chest = Spawned<ActiveObject_Chest>()[0];
        Assert.Equal(99, chest.chestType);
        // An id that belongs to no spawned view must leave the chest closed rather than fail.
        Scene.Rpc("MultiPlay_Logic", "OnOpenChest", "424242");
        Assert.False(chest.isOpened);
        Scene.Rpc("MultiPlay_Logic", "OnOpenChest", ViewOf(chest));
        Assert.True(chest.isOpened);
    }

    [Fact]
    public void SingleItemIsAppliedAndRemoved()
    {
        StartRun();
        Scene.Rpc("MultiPlay_Logic", "SpawnSingleItem", "false", "false", "0", "2002", "5,5", "false");
        ActiveObject_SingleItem item = Spawned<ActiveObject_SingleItem>()[0];
        Assert.True(item.isInited);
        Assert.Equal(2002, item.itemData.itemId);
        // After the pickup, item 2002 is the player's weapon and the floor object is gone.
        Scene.Rpc("MultiPlay_Logic", "OnActiveSingleItem", ViewOf(Player), ViewOf(item), "0");
        Assert.Equal(2002, Player.equipManager.weaponData.itemId);
        Assert.Empty(Spawned<ActiveObject_SingleItem>());
    }

    [Fact]
    public void EquipmentAndResourceLootArePickedUp()
    {
        StartRun();
        // The position "4,6,6" yields x = 4. The enchant and the float in this call are copied
        // onto the equipment manager on pickup.
        Scene.Rpc("MultiPlay_Logic", "OnSpawnLootEquipment", "3001", "4,6,6", "fire", "1.5");
        LootItem_Equipment armour = Spawned<LootItem_Equipment>()[0];
        Assert.Equal(4f, armour.transform.position.x);
        // With a first argument of 7 the pickup leaves the armour slot empty, while the same call
        // with 1 equips it.
        Scene.Rpc("MultiPlay_Logic", "OnPickUpLoot", "7", ViewOf(Player), ViewOf(armour));
        Assert.Null(Player.equipManager.armorData);
        Scene.Rpc("MultiPlay_Logic", "OnPickUpLoot", "1", ViewOf(Player), ViewOf(armour));
        Assert.Equal(3001, Player.equipManager.armorData.itemId);
        Assert.Equal("fire", Player.equipManager.enchant);
        Assert.Equal(1.5f, Player.equipManager.lastSkillTime);
        Assert.Empty(Spawned<LootItem>());

        // Reuses the equipment prefab with itemData set to loot entry 5001, so pickup adds 1 to
        // the inventory and leaves the enchant as it was.
        LootItem resource = PhotonNetwork.Instantiate("LootItem/LootItem_Equipment", Vector3.zero, Quaternion.identity, 0).GetComponent<LootItem>();
        resource.itemData = StaticDataManager.lootItemLib.GetLootItemById(5001);
        Scene.Rpc("MultiPlay_Logic", "OnPickUpLoot", "1", ViewOf(Player), ViewOf(resource));
        Assert.Equal(1, Player.inventory.inventoryDic[5001]);
        Assert.Equal("fire", Player.equipManager.enchant);
    }

    [Fact]
    public void EnemyChestIsPulledInsideTheZoneAndMayDouble()
    {
        StartRun();
        Player.transform.position = new Vector3(2, 5, 0);
        Player.doubleChest = 100;
        // The player is at x = 2 and the chest is dropped at x = 100, and the test expects it
        // placed between 4 and 5, inside the zone.
        Scene.Rpc("MultiPlay_Logic", "SpawnChest", "0", "100,5");
        float x = Spawned<ActiveObject_Chest>()[0].transform.position.x;
        Assert.InRange(x, 4f, 5f);
        Assert.Single(Spawned<ActiveObject_Chest>());
        // With doubleChest at 100, a second chest is expected after 0.4 seconds but not at once.
        Scene.Run(0.4f);
        Assert.Equal(2, Spawned<ActiveObject_Chest>().Length);

        // Pulled outside the zone: the chest stays where it was dropped; no second chest in the arena.
        Player.transform.position = new Vector3(19.5f, 5, 0);
        RuntimeDataManager.combatFieldData.combatFieldType = EnumDefine.ENUM_CombatFieldType.E_ArenaTower;
        Scene.Rpc("MultiPlay_Logic", "SpawnChest", "0", "100,5");
        Scene.Run(0.4f);
        ActiveObject_Chest[] chests = Spawned<ActiveObject_Chest>();
        // There are two earlier chests plus one new one. In the arena tower type the new chest
        // keeps x = 100 and gets no copy.
        Assert.Equal(3, chests.Length);
        Assert.Equal(100f, chests[2].transform.position.x);
    }

    [Fact]
    public void PortalIsMadeAndBubbleShowsForTwoSeconds()
    {
        StartRun();
        Scene.Rpc("MultiPlay_Logic", "SpawnPortal", "3,3");
        Assert.True(Spawned<ActiveObject_Transporter>()[0].isInited);
        Scene.Rpc("MultiPlay_Logic", "ShowBubbleTextForRole", ViewOf(Player), "hello");
        Text bubble = ui.combatfieldPanel.bubbleConversationManager.GetComponentInChildren<Text>();
        Assert.Equal("hello", bubble.text);
        Assert.Equal(Player.transform.position.x, bubble.transform.position.x);
        Scene.Run(2.1f);
        Assert.Null(ui.combatfieldPanel.bubbleConversationManager.GetComponentInChildren<Text>());
    }

    [Fact]
    public void BossIntroShowsTheBoss()
    {
        Start();
        Scene.Rpc("MultiPlay_Logic", "ShowBossUI", "9001");
        Assert.True(ui.showBossPanel.gameObject.activeSelf);
        Assert.Equal("Skeleton King", ui.showBossPanel.bossNameText.text);
    }

    [Fact]
    public void NetworkAudioPlaysAndSlowMotionEnds()
    {
        Start();
        Scene.Rpc("MultiPlay_Logic", "OnNetwork_PlayAudio", "SFX/SFX_UI_General_Click");
        AudioSource sound = Spawned<AudioSource>()[0];
        Assert.True(sound.isPlaying);
        Assert.Equal("SFX/SFX_UI_General_Click", sound.clip.name);
        Scene.Run(0.3f);
        Assert.Empty(Spawned<AudioSource>());

        Scene.Rpc("MultiPlay_Logic", "OnNetwork_PlayScaleTime", "0.2", "1");
        Assert.Equal(0.2f, Time.timeScale);
        // Scale 0.2 with a duration of 1 still holds at 0.9 seconds. After a further 0.2 seconds
        // (1.1 in total), the time scale returns to 1.
        Scene.Run(0.9f);
        Assert.Equal(0.2f, Time.timeScale);
        Scene.Run(0.2f);
        Assert.Equal(1f, Time.timeScale);
    }
}
