/*
 * Serializable row tying an ID to a robotID and a descPvPCheck text.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class BattlePvPCheckTemplateVO
{
	public Int32 ID;
	public Int32 robotID;
	public String descPvPCheck;
}
