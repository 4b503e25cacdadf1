/*
 * Holds a serializable sound record: int ID, priority and solo, a string name, and a float volume.
 */
using System;

[Serializable]
public class SoundTemplateVO
{
	public int soundID;
	public string soundName;
	public int priority;
	public float soundVolume;
	public int solo;
}
