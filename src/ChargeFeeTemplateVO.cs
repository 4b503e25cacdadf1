/*
 * Serializable fee row: name, cost and count, one reward triple, and maxRatio/minRatio bounds.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class ChargeFeeTemplateVO
{
	public Int32 feeID;
	public String feeName;
	public Int32 feecost;
	public Int32 feeNum;
	public Int32 feeRewardType;
	public Int32 feeRewardID;
	public Int32 feeRewardNum;
	public Int32 maxRatio;
	public Int32 minRatio;
}
