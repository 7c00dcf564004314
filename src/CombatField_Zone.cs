/*
 * Builds each zone as a child of the combat field at a given origin, sized from the scene-list
 * entry whose path matches. The zone's area rectangle is what the start position and the position
 * check read, while the exits are separate children that watch the player themselves. ZoneDispose
 * destroys the zone's object together with its exits and spawner.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One zone of the combat field, built from its scene data: its area, one leave zone per exit
/// along its right edge, and an arena tower spawner in an arena scene.
/// </summary>
public class CombatField_Zone : MonoBehaviour
{
    public CombatField_ZoneData zoneData = new CombatField_ZoneData();
    public List<CombatField_ZoneItem_ArenaTowerSpawner> arenaTowerSpanwnerList = new List<CombatField_ZoneItem_ArenaTowerSpawner>();
    Rect area;

    public static CombatField_Zone CreateZone(string scenePath, Vector2 origin)
    {
        // The path must match an entry in the scene list, because the lines below read the entry's
        // size and exit count.
        StaticData_SceneItem sceneData = System.Array.Find(StaticDataManager.sceneLib.sceneList, s => s.scenePath == scenePath);
        CombatField_Zone zone = AddChild(CombatFieldInfo.instance.transform, scenePath, origin).AddComponent<CombatField_Zone>();
        zone.area = new Rect(origin.x, origin.y, sceneData.width, sceneData.height);
        for (int i = 0; i < sceneData.exitCount; i++)
        {
            // Exits sit one unit in from the right edge and are spaced evenly over the height.
            // With height 10 and three exits, they sit at y = 2.5, 5 and 7.5 above the origin.
            Vector2 leavePos = new Vector2(origin.x + sceneData.width - 1, origin.y + sceneData.height * (i + 1) / (sceneData.exitCount + 1f));
            CombatField_ZoneItem_Leave leave = AddChild(zone.transform, "Leave_" + i, leavePos).AddComponent<CombatField_ZoneItem_Leave>();
            leave.leaveIdx = i;
            zone.zoneData.leaveZoneList.Add(leave);
        }
        if (sceneData.sceneType == EnumDefine.ENUM_SceneType.E_Arena)
        {
            zone.arenaTowerSpanwnerList.Add(AddChild(zone.transform, "ArenaTowerSpawner", origin).AddComponent<CombatField_ZoneItem_ArenaTowerSpawner>());
        }
        return zone;
    }

    static GameObject AddChild(Transform parent, string name, Vector2 pos)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.transform.position = pos;
        return go;
    }

    public Vector2 GetStartPos()
    {
        // The start is one unit in from the left edge at mid-height, so an area of (0, 0, 20, 10)
        // starts at (1, 5).
        return new Vector2(area.x + 1, area.y + area.height / 2);
    }

    public bool IsActiveAtPos(Vector2 pos, bool isCheckObstacle)
    {
        // Rect.Contains counts the lower and left edges as inside and the upper and right edges as
        // outside.
        return area.Contains(pos);
    }

    public void ZoneDispose()
    {
        Destroy(gameObject);
    }
}

[System.Serializable]
public class CombatField_ZoneData
{
    public List<CombatField_ZoneItem_Leave> leaveZoneList = new List<CombatField_ZoneItem_Leave>();
}
