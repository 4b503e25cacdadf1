/*
 * Splits invite and share messages between InviteDataCenter and ShareDataCenter. Some handlers
 * forward the whole message and others a single field. The action-reward and invitation replies
 * use no message data and only record the value 1 in InviteDataCenter.
 */
using UnityEngine;

public class ShareGCHandler 
{
	//加载玩家的邀请码、总邀请数、总奖励领取情况、活跃数量以及是否已经输入过邀请码
	public static void GC_Get_Share( GC_Get_Share_Msg msg)
	{
		InviteDataCenter.SetInviteMainInfo( msg );
	}

	public static void GC_Get_InvitationRewardList( GC_Get_InvitationRewardList_Msg msg)
	{
		InviteDataCenter.SetInviteRewardidlist( msg.rewardidlist );
	}

	public static void GC_Get_InvitationReward( GC_Get_InvitationReward_Msg msg)
	{
		InviteDataCenter.UpdateInviteRewardidlist( msg.invitationid );
	}

	public static void GC_Get_ActionReward( GC_Get_ActionReward_Msg msg)
	{
		// Receiving this reply alone sets the active reward state to 1, whatever the message
		// holds.
		InviteDataCenter.UpdateInviteActiveRewardInfo(1);
	}

	public static void GC_Invitation( GC_Invitation_Msg msg)
	{
		// The invite-code state becomes 1 whenever this reply arrives, regardless of its content.
		InviteDataCenter.UpdateInviteCodeStateInfo( 1 );
	}
	
	public static void GC_Get_ActionCount( GC_Get_ActionCount_Msg msg)
	{
		InviteDataCenter.SetInviteActiveCount( msg);
	}
	
	public static void GC_Get_Invitation( GC_Get_Invitation_Msg msg)
	{
		InviteDataCenter.UpdateInvitationNumber( msg.invitationcount );
	}
	
	public static void GC_Get_ShareList( GC_Get_ShareList_Msg msg)
	{
		ShareDataCenter.GetShareList( msg );
	}
	
	public static void GC_Update_Share( GC_Update_Share_Msg msg)
	{
		ShareDataCenter.UpdateShare( msg );
	}
	
	public static void GC_Share( GC_Share_Msg msg)
	{
		ShareDataCenter.ShareReturn( msg );
	}
	
	public static void GC_Give_ShareReward( GC_Give_ShareReward_Msg msg)
	{
		ShareDataCenter.GiveShareReward( msg );
	}

}
