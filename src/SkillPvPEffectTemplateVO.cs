/*
 * Holds a serializable record of int effect settings; only targetValue is a string, so numeric
 * reads of it need a parse.
 */
using System;

[Serializable]
public class SkillPvPEffectTemplateVO
{
	public int effectId;
	public int targetType;
	public string targetValue;
	public int targetNum;
	public int type;
	public int typeValue;
	public int percentValue;
	public int numberValue;
	public int limit;
}
