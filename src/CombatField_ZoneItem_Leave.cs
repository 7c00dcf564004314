/*
 * Each frame compares the main player's distance from this exit with the previous frame's result.
 * Only when that changes does it send the master client an RPC with this exit's index, and on
 * entering it also records the exit on the player.
 */
using UnityEngine;

/// <summary>
/// An exit of a zone: tells the master when the main player walks in or out of it.
/// </summary>
public class CombatField_ZoneItem_Leave : MonoBehaviour
{
    public enum ENUM_LeaveType { E_NextZone, E_TreasureZone }

    public ENUM_LeaveType leaveType = ENUM_LeaveType.E_NextZone;
    [System.NonSerialized]
    public CombatField_Zone nextZone;
    public int leaveIdx;
    bool isPlayerIn = false;

    void Update()
    {
        CombatRole_Player player = CombatFieldInfo.instance.mainPlayer;
        if (player == null)
        {
            return;
        }
        // Inside means closer than one unit, so a player at exactly 1 counts as outside.
        bool isIn = (player.positionV2 - (Vector2)transform.position).magnitude < 1f;
        if (isIn == isPlayerIn)
        {
            return;
        }
        isPlayerIn = isIn;
        if (isIn)
        {
            player.curLeaveZone = this;
            MultiPlay_Logic.instance.photonView.RPC("Master_OnPlayerMoveIntoLeaveZone", PhotonTargets.MasterClient, leaveIdx);
        }
        else
        {
            MultiPlay_Logic.instance.photonView.RPC("Master_OnPlayerLeaveLeaveZone", PhotonTargets.MasterClient, leaveIdx);
        }
    }
}
