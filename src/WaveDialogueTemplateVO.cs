/*
 * Holds a serializable record of five ints and one string field named waring.
 */
using System;

[Serializable]
public class WaveDialogueTemplateVO
{
	public int wave;

	public int waveStart;

	public int enterWar;

	public int warBegan;

	public string waring;

	public int warEnd;
}
