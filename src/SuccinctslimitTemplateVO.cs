/*
 * Holds a serializable record of four int fields, with no methods.
 */
using System;

[Serializable]
public class SuccinctslimitTemplateVO
{
	public int ID;

	public int succinctStagelimit;

	public int succinctLimitLv;

	public int liburaryuseID;
}
