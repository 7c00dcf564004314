/*
 * Starting a wave sets it to 1 and shows the combat panel's wave panel with that number.
 */
using UnityEngine;

public class CombatField_ZoneItem_ArenaTowerSpawner : MonoBehaviour
{
    public int curWave = 0;

    public void StartWave()
    {
        curWave = 1;
        UIManager.instance.combatfieldPanel.wavePanel.SetActive(true);
        UIManager.instance.combatfieldPanel.waveText.text = curWave.ToString();
    }
}
