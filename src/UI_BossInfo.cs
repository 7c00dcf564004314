/*
 * A boss health panel bound to one CombatRole at a time. It subscribes to the role's HP, HP-count
 * and death events and seeds the display from current values. It unsubscribes on rebind, on
 * Dispose and on death, and hides itself on death.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_BossInfo : MonoBehaviour
{
    public Image protraitIcon;
    public Text nameStr;
    public Text hpText;
    public Image[] hpCountImage;
    public Image hpbar;
    public GameObject hpbarCountRoot;
    public Text hpbarCountText;
    CombatRole ownerRole;

    public void InitBossInfo(CombatRole role)
    {
        // The old role is unbound first so its events no longer drive this panel.
        if (ownerRole != null)
        {
            Dispose();
        }

        this.ownerRole = role;
        ownerRole.roleAttr.Event_OnHPChanged += UpdateHPBar;
        ownerRole.roleAttr.Event_OnHPCountChanged += UpdateHPCount;
        ownerRole.Event_OnDie += OnRoleDie;

        nameStr.text = ownerRole.roleName;
        UpdateHPBar(ownerRole.roleAttr.curHP, ownerRole.roleAttr.curMaxHP);
        UpdateHPCount(ownerRole.roleAttr.curHPCount, ownerRole.roleAttr.maxHPCount);
    }

    public void Dispose()
    {
        if (ownerRole!=null)
        {
            ownerRole.roleAttr.Event_OnHPChanged -= UpdateHPBar;
            ownerRole.roleAttr.Event_OnHPCountChanged -= UpdateHPCount;
            ownerRole.Event_OnDie -= OnRoleDie;
            ownerRole = null;
        }
    }


    public void UpdateHPBar(float curHP, float maxHP)
    {
        // For 250 of 1000 HP the fill is 0.25; the text casts to int, so 250.7 shows as
        // "250/1000".
        hpbar.fillAmount = curHP / maxHP;
        hpText.text = string.Empty + (int)curHP + "/" + (int)maxHP;
    }

    public void UpdateHPCount(int curCount, int maxCount)
    {
        // The counter shows only while more than one bar remains: 3 shows "X3", and 1 hides it.
        hpbarCountRoot.gameObject.SetActive(curCount > 1);
        hpbarCountText.text = "X" + curCount;
    }

    void OnRoleDie(CombatRole role, Vector2 hitDir)
    {
        role.Event_OnDie -= OnRoleDie;
        Dispose();

        // The panel stays hidden until another InitBossInfo call and outside code re-activate it.
        this.gameObject.SetActive(false);
    }

}
