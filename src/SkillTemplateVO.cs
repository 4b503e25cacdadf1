/*
 * Holds a serializable record for one skill. It has three string text IDs and int cost, cooldown
 * and trigger fields. Positive and negative groups each hold a condition and a value.
 */
using System;

[Serializable]
public class SkillTemplateVO
{
	public int skillId;

	public int iconId;

	public string nameId;

	public string simpledes;

	public string descId;

	public int consume;

	public int cooldown;

	public int manual;

	public int NeedAction;

	public int triggerCondition;

	public int triggerParam;

	public int positive;

	public int positiveCondition;

	public int positiveValue;

	public int negative;

	public int negativeCondition;

	public int negativeValue;

	/// <summary>
	/// There are three numbered effect ID fields, and effectId below is a separate fourth int with
	/// no numeric suffix.
	/// </summary>
	public int skillEffectId1;

	public int skillEffectId2;

	public int skillEffectId3;

	public int effectId;
}
