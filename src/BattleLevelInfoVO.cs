/*
 * Serializable level row: name and description texts, a background, three levelGiftSet/starGift
 * pairs, a nextLevel link, two sound IDs and a battleNumber string.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class BattleLevelInfoVO
{
	public Int32 levelID;
	public String levelInfoName;
	public String levelInfoDesc;
	public Int32 bgID;
	public Int32 levelGiftSet1;
	public String starGift1;
	public Int32 levelGiftSet2;
	public String starGift2;
	public Int32 levelGiftSet3;
	public String starGift3;
	public Int32 nextLevel;
	public Int32 soundID1;
	public Int32 soundID2;
	public String battleNumber;
}
