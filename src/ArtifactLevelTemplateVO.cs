/*
 * Serializable row for one artifactlv. It holds a nextLevelId link, luck and basic ratio values,
 * four criticalValue/ratio pairs, four stat values and two cost values.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class ArtifactLevelTemplateVO
{
	public Int32 artifactlv;
	public Int32 nextLevelId;
	public Int32 luckyValue;
	public Int32 basicRatio;
	public Int32 criticalValue1;
	public Int32 ratio1;
	public Int32 criticalValue2;
	public Int32 ratio2;
	public Int32 criticalValue3;
	public Int32 ratio3;
	public Int32 criticalValue4;
	public Int32 ratio4;
	public Int32 attack;
	public Int32 hp;
	public Int32 armor;
	public Int32 magicResistance;
	public Int32 straightUpCost;
	public Int32 inheritcost;
}
