/*
 * Serializable row: functionID, name text ID, opening level and a click tip text.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class ClubFunctionTemplateVO
{
	public Int32 functionID;
	public String nameID;
	public Int32 openLv;
	public String clickTips;
}
