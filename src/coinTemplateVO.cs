/*
 * Holds a serializable record of two ints for picture and trait, plus string name and type IDs.
 */
using System;

[Serializable]
public class coinTemplateVO
{
	public int ID;
	public string nameID;
	public string typeID;
	public int piture;
	public int trait;
}
