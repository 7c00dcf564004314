using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The start: loads the static data and the saves, then shows hot update. It also keeps the scene
/// list of the current run and loads its zones.
/// </summary>
public class GameStarter : MonoBehaviour
{
    public static GameStarter instance;

    public bool isTestMode;

    public List<int> levelList = new List<int>();
    public List<int> levelTreasureList = new List<int>();
    public int curlevelIdx = 0;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        StaticDataManager.LoadAllData();
        RuntimeDataManager.LoadAllData();
        UIManager.instance.InitUI();
        UIManager.instance.ShowUI_Hotupdate(isTestMode);
    }

    void Update()
    {
        LormeRoSaveLoadUtils.Update();
    }

    /// <summary>
    /// An elevator run moves on to its next theme: its normal scenes in order and its treasure
    /// scenes. An arena run takes the arena scenes.
    /// </summary>
    public void ResetLevelList()
    {
        levelList.Clear();
        levelTreasureList.Clear();
        RuntimeData_CombatField combatData = RuntimeDataManager.combatFieldData;
        bool isElevator = combatData.combatFieldType == EnumDefine.ENUM_CombatFieldType.E_ElevatorRoom;
        if (isElevator)
        {
            combatData.curScenePrefixIdx++;
        }
        foreach (StaticData_SceneItem scene in StaticDataManager.sceneLib.sceneList)
        {
            if (!isElevator)
            {
                if (scene.sceneType == EnumDefine.ENUM_SceneType.E_Arena)
                {
                    levelList.Add(scene.sceneId);
                }
            }
            else if (scene.themeType == combatData.themeList[combatData.curScenePrefixIdx - 1])
            {
                if (scene.sceneType == EnumDefine.ENUM_SceneType.E_Normal)
                {
                    levelList.Add(scene.sceneId);
                }
                else if (scene.sceneType == EnumDefine.ENUM_SceneType.E_Treasure)
                {
                    levelTreasureList.Add(scene.sceneId);
                }
            }
        }
        curlevelIdx = 0;
    }

    public void RestartGame(bool isNewRun, bool isOfflineMode)
    {
        PhotonNetwork.offlineMode = isOfflineMode;
        if (isNewRun)
        {
            RuntimeDataManager.combatFieldData = new RuntimeData_CombatField();
        }
        StartRun();
    }

    public void RestartGameForArenaTower(bool isNewRun)
    {
        PhotonNetwork.offlineMode = true;
        if (isNewRun)
        {
            RuntimeDataManager.combatFieldData = new RuntimeData_CombatField();
            RuntimeDataManager.combatFieldData.combatFieldType = EnumDefine.ENUM_CombatFieldType.E_ArenaTower;
        }
        StartRun();
    }

    void StartRun()
    {
        ResetLevelList();
        if (PhotonNetwork.isMasterClient)
        {
            MultiPlay_Logic.instance.OnLoadNewLevel();
        }
    }

    /// <summary>
    /// Shows the loading screen; on the next frame drops the old zone and builds the new one (with
    /// the treasure zone behind its other exits), puts the player at its start and tells the
    /// master this player has loaded.
    /// </summary>
    public void LoadNewZone(string zonePath, string treasurePath)
    {
        UIManager.instance.ShowUI_Loading();
        PlayerInput.DisableInput();
        StartCoroutine(DoLoadNewZone(zonePath, treasurePath));
    }

    IEnumerator DoLoadNewZone(string zonePath, string treasurePath)
    {
        yield return null;
        CombatFieldInfo fieldInfo = CombatFieldInfo.instance;
        foreach (Transform oldZone in fieldInfo.transform)
        {
            Destroy(oldZone.gameObject);
        }

        CombatField_Zone zone = CombatField_Zone.CreateZone(zonePath, Vector2.zero);
        if (!string.IsNullOrEmpty(treasurePath))
        {
            CombatField_Zone treasureZone = CombatField_Zone.CreateZone(treasurePath, new Vector2(1000, 0));
            for (int i = 1; i < zone.zoneData.leaveZoneList.Count; i++)
            {
                zone.zoneData.leaveZoneList[i].leaveType = CombatField_ZoneItem_Leave.ENUM_LeaveType.E_TreasureZone;
                zone.zoneData.leaveZoneList[i].nextZone = treasureZone;
            }
        }
        fieldInfo.curZone = zone;

        if (fieldInfo.mainPlayer == null)
        {
            fieldInfo.mainPlayer = PhotonNetwork.Instantiate("Role/Player", Vector3.zero, Quaternion.identity, 0).GetComponent<CombatRole_Player>();
            fieldInfo.mainPlayer.equipManager.weaponData = System.Array.Find(StaticDataManager.lootItemLib.lootItemList, l => l.itemType == EnumDefine.ENUM_ItemType.E_EquipWPN);
        }
        fieldInfo.mainPlayer.transform.position = zone.GetStartPos();

        MultiPlay_Logic.instance.photonView.RPC("Master_OnLoadedMap", PhotonTargets.MasterClient, zonePath);
    }

    public void OnAllPlayerLoadedLevel()
    {
        UIManager.instance.ShowUI_CombatField_NewZone();
        PlayerInput.EnableInput();
    }
}
