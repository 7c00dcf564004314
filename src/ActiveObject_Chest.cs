/// <summary>
/// A chest whose InitSceneChestNetwork RPC stores its type and marks it initialised; opening it
/// locally or by RPC only sets isOpened.
/// </summary>
public class ActiveObject_Chest : ActiveObject_Base
{
    //99 is the gold chest, 0 an enemy drop
    public int chestType = 0;
    public bool isOpened = false;

    public void MasterOpenChest()
    {
        ClientOpenChest();
    }

    [PunRPC]
    public void ClientOpenChest()
    {
        isOpened = true;
    }

    [PunRPC]
    public void InitSceneChestNetwork(int type)
    {
        chestType = type;
        InitObject();
    }
}
