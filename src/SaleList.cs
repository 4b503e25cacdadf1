/*
 * Holds a serializable record for one sale entry: a string charge ID, int level, vip, price and
 * proportion fields, and fixed item slots.
 */
using System;

[Serializable]
public class SaleList
{
	public int saleID;

	public string chargeID;

	public int lvID;

	public int vipID;

	public int priceID;

	public int proportion;

	/// <summary>
	/// Suffixes 1 to 5 each form one itemType, itemID and itemNum triple. The slots are separate
	/// fields, not an array, so a sixth slot needs three new fields.
	/// </summary>
	public int itemType1;

	public int itemID1;

	public int itemNum1;

	public int itemType2;

	public int itemID2;

	public int itemNum2;

	public int itemType3;

	public int itemID3;

	public int itemNum3;

	public int itemType4;

	public int itemID4;

	public int itemNum4;

	public int itemType5;

	public int itemID5;

	public int itemNum5;
}
