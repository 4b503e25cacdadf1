/*
 * Serializable drop row: a spoilsID, a randType, and ten item slots. Each slot has an item type,
 * ID, count and weight, stored as separately numbered fields rather than as an array.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class BattleSpoilsTemplateVO
{
	public Int32 spoilsID;
	public Int32 randType;
	/// <summary>
	/// Slots 1 to 10 repeat the same four fields; another slot would need all four added with the
	/// next number.
	/// </summary>
	public Int32 item1Type;
	public Int32 item1ID;
	public Int32 item1Count;
	public Int32 item1Weight;
	public Int32 item2Type;
	public Int32 item2ID;
	public Int32 item2Count;
	public Int32 item2Weight;
	public Int32 item3Type;
	public Int32 item3ID;
	public Int32 item3Count;
	public Int32 item3Weight;
	public Int32 item4Type;
	public Int32 item4ID;
	public Int32 item4Count;
	public Int32 item4Weight;
	public Int32 item5Type;
	public Int32 item5ID;
	public Int32 item5Count;
	public Int32 item5Weight;
	public Int32 item6Type;
	public Int32 item6ID;
	public Int32 item6Count;
	public Int32 item6Weight;
	public Int32 item7Type;
	public Int32 item7ID;
	public Int32 item7Count;
	public Int32 item7Weight;
	public Int32 item8Type;
	public Int32 item8ID;
	public Int32 item8Count;
	public Int32 item8Weight;
	public Int32 item9Type;
	public Int32 item9ID;
	public Int32 item9Count;
	public Int32 item9Weight;
	public Int32 item10Type;
	public Int32 item10ID;
	public Int32 item10Count;
	public Int32 item10Weight;
}
