/*
 * Adds no members, so it is ImageResData under its own serializable type name.
 */
using System;
using UnityEngine;

[Serializable]
public class FIXIDIMAGE:ImageResData
{
    
}
