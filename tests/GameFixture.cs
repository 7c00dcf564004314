/*
 * Base class for the game tests: the constructor gives each test its own empty save folder, a
 * reachable network, one Photon player and a ready ad. Helpers build the scene, start a
 * multiplayer run and reach the main player, current zone and spawned root objects. Test
 * parallelism is off because these settings are static.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game anew in the example's scene, with fresh saves.
public abstract class GameTest
{
    protected GameTest()
    {
        // A new GUID folder under the temp path, so saves written by one test never reach another.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Application.persistentDataPath);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        PhotonNetwork.playerList = new[] { new PhotonPlayer(1) };
        Vungle.isAdReady = true;
    }

    protected UIManager ui { get { return UIManager.instance; } }

    protected static void Start(bool isTestMode = false)
    {
        Scene.Build(isTestMode);
    }

    protected static CombatRole_Player Player { get { return CombatFieldInfo.instance.mainPlayer; } }
    protected static CombatField_Zone Zone { get { return CombatFieldInfo.instance.curZone; } }

    protected static void StartRun()
    {
        Start();
        // StartRun sends the start RPC, then runs one frame so the first zone is loaded before the
        // test inspects it.
        Scene.Rpc("MultiPlay_Logic", "OnStartMultiPlay");
        Scene.Run(Scene.FRAME);
    }

    protected static T[] Spawned<T>()
    {
        return Array.ConvertAll(Array.FindAll(EngineLoop.rootObjects, go => go.GetComponent<T>() != null), go => go.GetComponent<T>());
    }

    protected static string Screen()
    {
        return Scene.Screen();
    }
}
