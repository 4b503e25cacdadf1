/*
 * Holds a serializable record of two ints and a dialogue string.
 */
using System;

[Serializable]
public class SpeakTemplateVO
{
	public int speakID;
	public int speakType;
	public string dialogue;
}
