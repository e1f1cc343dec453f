/*
 * Marker component with one flag, showOnBorn, which defaults to true.
 */
using UnityEngine;

public class WeaponPoint : MonoBehaviour
{
    public bool showOnBorn = true;
}
