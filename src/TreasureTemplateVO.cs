/*
 * Holds a serializable record of seven int fields: item type, ID and count, two prices, and a
 * weight.
 */
using System;

[Serializable]
public class TreasureTemplateVO
{
	public int ID;

	public int itmeType;

	public int itmeID;

	public int itmeNum;

	public int price;

	public int agioPrice;

	public int weight;
}
