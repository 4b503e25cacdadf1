/*
 * Holds a serializable message record. It has a trigger with four int parameters, a string trigger
 * ID, priority and vip ints, a start and end vip pair, and a string otherid.
 */
using System;

[Serializable]
public class messageTemplateVO
{
	public int ID;

	public int theTrigger;

	public int parameter1;

	public int parameter2;

	public int parameter3;

	public int parameter4;

	public string messageTriggerID;

	public int priority;

	public int vip;

	public int isCommonPool;

	/// <summary>
	/// The class does not check how startVip and endVip compare.
	/// </summary>
	public int startVip;

	public int endVip;

	public string otherid;
}
