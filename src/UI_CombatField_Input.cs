/*
 * Holds only a scene reference to the HP bottle object of the combat input.
 */
using UnityEngine;

public class UI_CombatField_Input : MonoBehaviour
{
    public GameObject hpBottleGameobject;
}
