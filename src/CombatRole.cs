/*
 * A role's health comes in bars: curHP is the current bar and curHPCount the number of bars left.
 * Changes are reported through roleAttr's two callbacks, and death through Event_OnDie.
 */
using UnityEngine;

public class CombatRole : Photon.MonoBehaviour
{
    public string roleName;
    public CombatRole_Attr roleAttr = new CombatRole_Attr();
    public System.Action<CombatRole, Vector2> Event_OnDie;

    /// <summary>
    /// A bar that empties moves on to the next one; the last one empty is death.
    /// </summary>
    public void TakeDamage(float damage, Vector2 hitDir)
    {
        roleAttr.curHP -= damage;
        // Overflow damage is not carried into the next bar. With 30 HP left in a bar of 100, two
        // bars and 50 damage, the role ends with one bar at 100.
        if (roleAttr.curHP <= 0 && roleAttr.curHPCount > 1)
        {
            roleAttr.curHPCount--;
            roleAttr.curHP = roleAttr.curMaxHP;
            if (roleAttr.Event_OnHPCountChanged != null)
            {
                roleAttr.Event_OnHPCountChanged(roleAttr.curHPCount, roleAttr.maxHPCount);
            }
        }
        // Clamped so the HP listeners never receive a negative value.
        roleAttr.curHP = Mathf.Max(roleAttr.curHP, 0f);
        if (roleAttr.Event_OnHPChanged != null)
        {
            roleAttr.Event_OnHPChanged(roleAttr.curHP, roleAttr.curMaxHP);
        }
        // Death fires on every hit that leaves the last bar at 0, not only on the first one.
        if (roleAttr.curHP <= 0 && Event_OnDie != null)
        {
            Event_OnDie(this, hitDir);
        }
    }
}

[System.Serializable]
public class CombatRole_Attr
{
    public float curHP = 100;
    public float curMaxHP = 100;
    public int curHPCount = 1;
    public int maxHPCount = 1;
    public System.Action<float, float> Event_OnHPChanged;
    public System.Action<int, int> Event_OnHPCountChanged;
}
