/*
 * Serializable record of an inviteNum with three reward slots, each made of an itemRewardType,
 * itemRewardID and itemRewardAmount int.
 */
using System;
[Serializable]
public class InviteTemplateVO
{
	public int id;
	
	public int inviteNum;
	
	public int itemRewardType1;
	
	public int itemRewardID1;
	
	public int itemRewardAmount1;
	
	public int itemRewardType2;
	
	public int itemRewardID2;
	
	public int itemRewardAmount2;
	
	public int itemRewardType3;
	
	public int itemRewardID3;
	
	public int itemRewardAmount3;
	
}
