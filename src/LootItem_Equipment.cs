/// <summary>
/// Equipment loot that also carries its enchant and last skill time.
/// </summary>
public class LootItem_Equipment : LootItem
{
    public string enchant;
    public float lastSkillTime;
}
