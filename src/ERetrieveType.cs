using UnityEngine;

/// <summary>
/// Split is 0 and rebirth is 1.
/// </summary>
public enum ERetrieveType
{
	Split = 0,//分解
	Rebron = 1,//重生
}
