/*
 * Holds a serializable record of skill effect parameters, all int: shape fields for range, center,
 * radius and angle, target selection, a type with percent and number values, timing, amount,
 * attribute and a buff ID. The class has no methods, so it does not check whether a value fits its
 * group.
 */
using System;

[Serializable]
public class SkillEffectTemplateVO
{
	public int effectId;

	public int showId;

	public int castRange;

	public int castCenter;

	public int castRadius;

	public int castAngle;

	public int specialEffect;

	public int targetType;

	public int targetNum;

	public int type;

	public int percentValue;

	public int numberValue;

	public int startTime;

	public int duration;

	public int amount;

	public int attribute;

	public int buffId;
}
