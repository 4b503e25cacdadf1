/*
 * Attack effect points numbered 1–3; attack properties implicitly numbered 0–3.
 */
using UnityEngine;

public enum AttackEffectPoint
{
    birth = 1,
    move = 2,
    end = 3
}

public enum AttackProperty
{
    Physical,
    Magic,
    Real,
    None
}
