/*
 * Holds a serializable record of five ints and one string, willBe; unset ints stay 0 and the
 * string stays null.
 */
using System;

[Serializable]
public class RecruitycleTemplateVO
{
	public int ID;
	public int recruitType;
	public int Num;
	public int boxID;
	public string willBe;
	public int isCycle;
}
