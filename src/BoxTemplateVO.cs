/*
 * Serializable row linking a boxID to a heroID with odds.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class BoxTemplateVO
{
	public Int32 ID;
	public Int32 boxID;
	public Int32 heroID;
	public Int32 odds;
}
