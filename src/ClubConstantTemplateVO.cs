/*
 * Serializable row of club constants: creation level, VIP and cost, log and offline limits, fee
 * limits and timing, battle and close times, help and accredit counts, shop refresh times, battle
 * count and cost, and text limits.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class ClubConstantTemplateVO
{
	public Int32 clubConstID;
	public Int32 createLv;
	public Int32 createVip;
	public Int32 createMoney;
	public Int32 logNumMax;
	public Int32 offLine;
	public Int32 dismiss;
	public Int32 costMoney;
	public Int32 sendFeeLimit;
	public Int32 getFeeLimit;
	public Int32 clubFeeTime;
	public Int32 battleTime;
	public Int32 closeTime;
	public Int32 helpNum;
	public Int32 accreditNum;
	public Int32 clubShopRefreshTime;
	public Int32 clubGrabShopRefreshTime;
	public Int32 getContribution;
	public Int32 clubBattleNum;
	public Int32 clubBattleCost;
	public Int32 feeDeleteTime; // 公会红包删除时间
	public Int32 feeDeleteTime2; // 公会红包删除时间2
    public Int32 feeMsgNum;//公会红包聊天条数
    public Int32 clubFbHelpTipNum; //公会副本可请求协助的次数
    /// <summary>
    /// These last three Int32 counts have no unit given by the code.
    /// </summary>
    public Int32 deputyHeadCount;
    public Int32 noticeCount;
    public Int32 declarationCount;
}
