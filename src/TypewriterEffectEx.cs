/*
 * Subclasses TypewriterEffect, declaring an empty OnEnable as its only member.
 */
using UnityEngine;

public class TypewriterEffectEx : TypewriterEffect
{
    void OnEnable()
    {
    }
}
