/*
 * Holds a serializable record for one PvP skill: string name and description IDs, int positive and
 * negative condition groups, and three effect slots.
 */
using System;
using UnityEngine;

[Serializable]
public class SkillPvPTemplateVO
{
	public int skillId;

	public string nameId;

	public string descId;

	public int iconId;

	public int positive;

	public int positiveCondition;

	public int positiveValue;

	public int negative;

	public int negativeCondition;

	public int negativeValue;

	/// <summary>
	/// Suffixes 1 to 3 pair a type with a skillEffectId. Each pair lives in separate fields, so the
	/// pairs are read by their matching suffix.
	/// </summary>
	public int type1;

	public int skillEffectId1;

	public int type2;

	public int skillEffectId2;

	public int type3;

	public int skillEffectId3;

	public int skillShow;

	public int skillEffects;
}
