/*
 * Per-entry wrapper: user data, selection flag and precomputed local position.
 */
using UnityEngine;
using System;

[Serializable]
public class UISuperGridItemInfo 
{
	public object mDataBase = null;
	public bool bSelectedState = false;
	public Vector3 mPosition = Vector3.zero;

}
