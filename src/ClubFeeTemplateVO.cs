/*
 * Serializable club fee row: name, type, level, opening and VIP levels, cost and club exp, two
 * reward triples, and a picture ID.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class ClubFeeTemplateVO
{
	public Int32 feeID;
	public String feeName;
	public Int32 feeType;
	public Int32 feeLevel;
	public Int32 openLevel;
	public Int32 vipLevel;
	public Int32 costNum;
	public Int32 clubexp;
	public Int32 rewardType1;
	public Int32 rewardID1;
	public Int32 rewardNum1;
	public Int32 rewardType2;
	public Int32 rewardID2;
	public Int32 rewardNum2;
	/// <summary>
	/// feeNum, the fee reward triple and the ratio bounds repeat the layout of ChargeFeeTemplateVO.
	/// </summary>
	public Int32 feeNum;
	public Int32 feeRewardType;
	public Int32 feeRewardID;
	public Int32 feeRewardNum;
	public Int32 maxRatio;
	public Int32 minRatio;
	/// <summary>
	///  红包图片ID
	/// </summary>
	public Int32 packetPic;
}
