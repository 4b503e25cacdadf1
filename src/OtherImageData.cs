/*
 * Adds no members and reuses the three ImageResData fields unchanged.
 */
using System;
using UnityEngine;
[Serializable]
public  class OtherImageData : ImageResData
{
	
}
