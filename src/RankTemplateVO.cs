/*
 * Holds a serializable record of three int fields and one string field, with no methods or checks
 * of its own.
 */
using System;

[Serializable]
public class RankTemplateVO
{
	public int rankID;
	public string rankNameID;
	public int priority;
	public int rankType;
}
