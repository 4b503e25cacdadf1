/*
 * Holds a serializable pair of ints, an ID and a cost, that carry no checks.
 */
using System;

[Serializable]
public class RestartCostTemplateVO
{
	public int ID;
	public int cost;
}
