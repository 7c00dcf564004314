/*
 * Declares no members, so it adds nothing beyond a plain MonoBehaviour.
 */
using UnityEngine;

public class UI_Language : MonoBehaviour
{
}
