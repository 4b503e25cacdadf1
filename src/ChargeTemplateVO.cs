/*
 * Serializable charge row: a month-card flag, icon, name and store type, a float chargeRmb, award
 * and gift values, a platform string, VIP limit, statusID and preferential.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class ChargeTemplateVO
{
	public Int32 ID;
	public Int32 isMonthCard;
	public Int32 iconID;
	public String nameLangId;
	public String appstoreType;
	public float chargeRmb;
	public Int32 awardNum;
	public String rewardContent;
	public Int32 firstGive;
	public Int32 notFirstGive;
	public Int32 monthCardDailyGet;
	public Boolean isRecommoned;
	public String firstGiveID;
	public String notFirstGiveID;
	public String platform;
	public Int32 vipLimit;
	public Int32 statusID;
	public Int32 preferential;
}
