/*
 * Holds a serializable record of three ints for a level, its exp value and an onOff value.
 */
using System;

[Serializable]
public class heroExpTemplateVO
{
	public int lv;

	public int exp;

	public int onOff;
}
