/*
 * Holds a serializable record of sale settings: int limits and counts plus two long time values.
 */
using System;

[Serializable]
public class SaleConstant
{
	public int clubConstID;

	public int getLv;

	public int getVip;

	public int residualTime;

	public int battleNum;

	public int ornamentsNum;

	public int endlessStarNum;

	public int arenaNum;

	/// <summary>
	/// These two are long rather than int, so values beyond the int range fit, and copying them
	/// into an int needs a narrowing cast.
	/// </summary>
	public long noStartTime;

	public long noStartEndTime;
}
