/*
 * Holds a serializable record of three ints: ID, vip level and count.
 */
using System;

[Serializable]
public class mesCountTemplateVO
{
	public int ID;

	public int vipLevel;

	public int count;
}
