/*
 * Holds a serializable record with useUp and five lowerLimit, upperLimit and weight triples.
 */
using System;

[Serializable]
public class mammonTemplateVO
{
	public int ID;

	public int useUp;

	/// <summary>
	/// Suffixes 1 to 5 each group a lowerLimit, an upperLimit and a weight. The class does not
	/// check that lower is at most upper.
	/// </summary>
	public int lowerLimit1;

	public int upperLimit1;

	public int weight1;

	public int lowerLimit2;

	public int upperLimit2;

	public int weight2;

	public int lowerLimit3;

	public int upperLimit3;

	public int weight3;

	public int lowerLimit4;

	public int upperLimit4;

	public int weight4;

	public int lowerLimit5;

	public int upperLimit5;

	public int weight5;
}
