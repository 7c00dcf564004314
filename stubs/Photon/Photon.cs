// Stand-in for PUN classic (Photon Unity Networking) on one machine: the local player is the
// master, an RPC to All or MasterClient runs the [PunRPC] methods of the view's object at once,
// one to Others reaches nobody.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
    }
}

public class PunRPC : Attribute
{
}

/// <summary>
/// PUN classic also has buffered and via-server targets such as AllBuffered and AllViaServer, which
/// this enum lacks.
/// </summary>
public enum PhotonTargets { All, Others, MasterClient }

public class PhotonPlayer
{
    public readonly int ID;

    public PhotonPlayer(int id)
    {
        ID = id;
    }

    public static PhotonPlayer Find(int id)
    {
        return Array.Find(PhotonNetwork.playerList, p => p.ID == id);
    }
}

public static class PhotonNetwork
{
    public static bool offlineMode;
    public static PhotonPlayer[] playerList = { new PhotonPlayer(1) };
    static int lastViewID = 1000;

    public static bool isMasterClient { get { return true; } }

    /// <summary>
    /// The group argument is ignored and nothing is sent to other players. PUN sends the
    /// instantiation to others in that interest group.
    /// </summary>
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
    {
        GameObject go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(prefabName));
        go.transform.position = position;
        go.transform.rotation = rotation;
        go.GetComponent<PhotonView>().viewID = ++lastViewID;
        return go;
    }
}

public class PhotonView : Photon.MonoBehaviour
{
    static readonly Dictionary<int, PhotonView> views = new Dictionary<int, PhotonView>();
    int id;

    public int viewID
    {
        get { return id; }
        set
        {
            id = value;
            views[id] = this;
        }
    }

    public static PhotonView Find(int viewID)
    {
        PhotonView view;
        return views.TryGetValue(viewID, out view) ? view : null;
    }

    void OnDestroy()
    {
        if (Find(id) == this)
        {
            views.Remove(id);
        }
    }

    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        if (target == PhotonTargets.Others)
        {
            return;
        }
        foreach (Component c in gameObject.components.ToArray())
        {
            MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && m.IsDefined(typeof(PunRPC), true))
            {
                m.Invoke(c, parameters);
            }
        }
    }
}
