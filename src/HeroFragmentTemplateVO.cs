/*
 * Serializable data record of a hero fragment: heroID, two string IDs, then int type, grade,
 * piture, price and flag fields.
 */
using System;
[Serializable]
public class HeroFragmentTemplateVO
{
	public int heroID;
	
	public string nameID;
	
	public string typeID;
	
	public int heroType;
	
	public int grade;
	
	public int piture;
	
	public int thePrice;
	
	public int synthesis;
	
	public int statistics;
	
	public int canresolve;
}
