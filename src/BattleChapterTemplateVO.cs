/*
 * Serializable chapter row: ID, levelID, name and description strings, and three chapterGiftSet
 * numbers, each paired with a starGift string.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class BattleChapterTemplateVO
{
	public Int32 ID;
	public Int32 levelID;
	public String chapterInfoName;
	public String chapterInfoDesc;
	public Int32 chapterGiftSet1;
	public String starGift1;
	public Int32 chapterGiftSet2;
	public String starGift2;
	public Int32 chapterGiftSet3;
	public String starGift3;
	public Int32 levelType;
}
