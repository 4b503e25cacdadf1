/*
 * Serializable row: an ID, a pictureID and a tipsID string.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class BattleTipsTemplateVO
{
	public Int32 ID;
	public Int32 pictureID;
	public String tipsID;
}
