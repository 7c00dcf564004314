using UnityEngine;

public class ActiveObject_SingleItem : ActiveObject_Base
{
    public StaticData_LootItem itemData;
    public string param = string.Empty;

    /// <summary>
    /// randomStr lists loot ids; one of them is picked.
    /// </summary>
    [PunRPC]
    public void SetSingleItemData(bool isNeedBuy, bool isGoldPrice, int adjustLevel, string randomStr, bool isAd, int disCount)
    {
        string[] lootIds = DataUtils.SplitStringToStringList(randomStr);
        itemData = StaticDataManager.lootItemLib.GetLootItemById(Fun.GetInt(lootIds[Random.Range(0, lootIds.Length)]));
    }

    [PunRPC]
    public void PlaySpawnAnimation()
    {
        //no animation here
    }

    [PunRPC]
    public void Dispose()
    {
        Destroy(gameObject);
    }
}
