/*
 * Serializable row holding an ID with win and lose Int32 values.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class ArenaTemplateVO
{
	public Int32 ID;
	public Int32 win;
	public Int32 lose;
}
