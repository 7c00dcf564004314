/// <summary>
/// Networked object that is marked initialised when its InitObject RPC runs.
/// </summary>
public class ActiveObject_Base : Photon.MonoBehaviour
{
    public bool isInited = false;

    [PunRPC]
    public void InitObject()
    {
        isInited = true;
    }
}
