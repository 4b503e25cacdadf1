/*
 * Holds a serializable record of int timing, range, motion and sound values for one skill ID.
 */
using System;

[Serializable]
public class SkillPVEControlTemplateVO
{
	public int skillID;

	public int blackTime;

	public int releaseTime;

	public int flyTime;

	public int placeTime;

	public int type;

	public int range;

	public int duration;

	public int damping;

	public int hitSoundID;

	public int SoundID;
}
