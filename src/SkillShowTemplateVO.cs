/*
 * Holds a serializable record of int display settings: three hero and position pairs, then hero
 * type, target and other show values.
 */
using System;

[Serializable]
public class SkillShowTemplateVO
{
	public int showId;
	/// <summary>
	/// Each showHeroId_n goes with the pos_n that has the same suffix.
	/// </summary>
	public int showHeroId_1;
	public int pos_1;
	public int showHeroId_2;
	public int pos_2;
	public int showHeroId_3;
	public int pos_3;
	public int showHeroType;
	public int showManuaId;
	public int showTargetId;
	public int showTargetType;
}
