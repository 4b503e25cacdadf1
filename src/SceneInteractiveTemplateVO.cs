/*
 * Holds a serializable record of scene interaction settings, all int, covering trigger, range,
 * timing, effect, skill and dialogue values.
 */
using System;

[Serializable]
public class SceneInteractiveTemplateVO
{
	public int sceneID;
	public int showID;
	/// <summary>
	/// The name begins with an uppercase B, unlike its neighbours, so serialized keys must match
	/// that exact case.
	/// </summary>
	public int BeginIsAbled;
	public int triggerType;
	public int triggerCondition;
	public int castRange;
	public int triggerTimes;
	public int cooldown;
	public int effectLastTime;
	public int useEffect;
	public int effect1;
	public int effect2;
	public int skillId;
	public int dialogueID;
}
