/*
 * Serializable row: an ID, a rankedCap/rankedBottom rank range and an rmb value.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class ArenaHistoryTemplateVO
{
	public Int32 ID;
	public Int32 rankedCap;
	public Int32 rankedBottom;
	public Int32 rmb;
}
