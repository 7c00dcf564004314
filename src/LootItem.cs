/// <summary>
/// Networked loot carrying item data; its Dispose RPC destroys the object.
/// </summary>
public class LootItem : Photon.MonoBehaviour
{
    public StaticData_LootItem itemData;

    [PunRPC]
    public void Dispose()
    {
        Destroy(gameObject);
    }
}
