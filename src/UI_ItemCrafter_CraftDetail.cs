/*
 * Looks up the item by id in the loot table and shows its id and enum type name; the id must exist
 * in that table.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ItemCrafter_CraftDetail : MonoBehaviour
{
    public Text itemText;

    public void Update_ItemCraft_CraftDetailById(int itemId)
    {
        StaticData_LootItem item = StaticDataManager.lootItemLib.GetLootItemById(itemId);
        itemText.text = item.itemId + " " + item.itemType;
    }
}
