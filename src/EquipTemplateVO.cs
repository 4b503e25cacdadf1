/*
 * Serializable equipment record: an ID, two string IDs and ints for display and stacking, then
 * each stat as a base value followed by its Up field (attack and attackUp, hp and hpUp, and so
 * on).
 */
using System;

[System.Serializable]
public class EquipTemplateVO
{

	public int equipID;
	
	public string nameID;
	public string typeID;
	public int piture;
	
	public int grade;
	
	public int equipType;
	
	public int sell;
	
	public int fragment;
	
	public int stack;
	
	public int attack;
	
	public int attackUp;
	
	public int hp;
	
	public int hpUp;
	
	public int armor;
	
	public int armorUp;
	
	public int magicResistance;
	
	public int magicResistanceUp;
	
	public int statistics;
	
	public int isGold;
}
