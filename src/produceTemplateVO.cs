/*
 * Holds a serializable record of six ints: fatigue, the type, ID and count of a unit of
 * production, and rob.
 */
using System;

[Serializable]
public class produceTemplateVO
{
	public int ID;
	public int fatigue;
	public int produceunittimetype;
	public int produceunittimeid;
	public int produceunittimenum;
	public int rob;
}
