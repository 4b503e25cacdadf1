/*
 * Holds one flag, on by default, named showOnBorn, for other scripts to read.
 */
using UnityEngine;

public class WeaponPoint : MonoBehaviour
{
    public bool showOnBorn = true;
}
