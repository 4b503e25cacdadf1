/*
 * Holds a serializable record of three ints: ID, buy count and price.
 */
using System;

[Serializable]
public class WorldBossBuy
{
	public int ID;

	public int buyNum;

	public int price;
}
