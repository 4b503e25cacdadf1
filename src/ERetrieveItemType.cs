using UnityEngine;

/// <summary>
/// Values start at 1.
/// </summary>
public enum ERetrieveItemType
{
	Hero = 1,//武将回收
	Equip = 2,//装备回收
	Ornament = 3,//饰品回收
}
