/*
 * Receives share and invitation replies. CollectObservers registers eleven handlers under their
 * message types cast to short. Each handler decodes a new message from the reader, returns early
 * when MUtils.ShowGCMessageError reports an error in its feedback field, and otherwise forwards
 * the message to the ShareGCHandler method of the same name. No state is kept between calls.
 */
using UnityEngine;

public class ShareGCMessage : GCMessage
{
    // 构造函数
    public ShareGCMessage()
    {
    }

    /// <summary>
    /// Registration order does not follow id order: 13810 is registered before 13803. Each line
    /// binds one id to exactly one method of this class.
    /// </summary>
    protected override void CollectObservers()
    {
        Register((short)(GCMessageType.GC_Get_Share), GC_Get_Share);
        Register((short)(GCMessageType.GC_Get_InvitationRewardList), GC_Get_InvitationRewardList);
        Register((short)(GCMessageType.GC_Get_InvitationReward), GC_Get_InvitationReward);
        Register((short)(GCMessageType.GC_Get_ActionReward), GC_Get_ActionReward);
        Register((short)(GCMessageType.GC_Invitation), GC_Invitation);
        Register((short)(GCMessageType.GC_Get_ActionCount), GC_Get_ActionCount);
        Register((short)(GCMessageType.GC_Get_Invitation), GC_Get_Invitation);
        Register((short)(GCMessageType.GC_Get_ShareList), GC_Get_ShareList);
        Register((short)(GCMessageType.GC_Update_Share), GC_Update_Share);
        Register((short)(GCMessageType.GC_Share), GC_Share);
        Register((short)(GCMessageType.GC_Give_ShareReward), GC_Give_ShareReward);
    }

    //返回分享奖励数据 (13810)
	public void GC_Get_Share(MsgReader reader)
	{
		// Read fills feedback, and the check depends on it, so these two steps cannot be swapped.
		GC_Get_Share_Msg msg = new GC_Get_Share_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback)) {return;}	

		// 协议 - 相应处理
		ShareGCHandler.GC_Get_Share(msg) ;
	}
	
	//返回分享好友奖励数据 (13803)
	public void GC_Get_InvitationRewardList(MsgReader reader)
	{
		GC_Get_InvitationRewardList_Msg msg = new GC_Get_InvitationRewardList_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback)) {return;}	

		// 协议 - 相应处理
		ShareGCHandler.GC_Get_InvitationRewardList(msg) ;
	}
	
	//返回 领取分享好友奖励 (13805)
	public void GC_Get_InvitationReward(MsgReader reader)
	{
		// This is the reply to CG_Get_InvitationReward (13804 + 1 = 13805).
		GC_Get_InvitationReward_Msg msg = new GC_Get_InvitationReward_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback)) {return;}	

		// 协议 - 相应处理
		ShareGCHandler.GC_Get_InvitationReward(msg) ;
	}
	
	//返回 领取互动目标奖励 (13807)
	public void GC_Get_ActionReward(MsgReader reader)
	{
		GC_Get_ActionReward_Msg msg = new GC_Get_ActionReward_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback)) {return;}	

		// 协议 - 相应处理
		ShareGCHandler.GC_Get_ActionReward(msg) ;
	}
	
	//返回 填写邀请码 (13809)
	public void GC_Invitation(MsgReader reader)
	{
		// This is the reply to CG_Invitation, which sent the code string. An error feedback stops
		// it before ShareGCHandler is called.
		GC_Invitation_Msg msg = new GC_Invitation_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback)) {return;}	

		// 协议 - 相应处理
		ShareGCHandler.GC_Invitation(msg) ;
	}
	
	//返回 请求邀请进度 (13818)
	public void GC_Get_ActionCount(MsgReader reader)
	{
		// This pairs with CG_Get_ActionCount (13817 → 13818). The next handler pairs with
		// CG_Get_Invitation (13819 → 13820).
		GC_Get_ActionCount_Msg msg = new GC_Get_ActionCount_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback)) {return;}	

		// 协议 - 相应处理
		ShareGCHandler.GC_Get_ActionCount(msg) ;
	}
	
	//返回 请求已填写的邀请码 (13820)
	public void GC_Get_Invitation(MsgReader reader)
	{
		GC_Get_Invitation_Msg msg = new GC_Get_Invitation_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback)) {return;}	

		// 协议 - 相应处理
		ShareGCHandler.GC_Get_Invitation(msg) ;
	}
	
	//返回分享奖励列表 (13811)
	public void GC_Get_ShareList(MsgReader reader)
	{
		GC_Get_ShareList_Msg msg = new GC_Get_ShareList_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback)) {return;}	

		// 协议 - 相应处理
		ShareGCHandler.GC_Get_ShareList(msg) ;
	}
	
	//更新分享奖励列表。如果领取，则删除该分享奖励 (13812)
	public void GC_Update_Share(MsgReader reader)
	{
		// This goes through the same feedback check, so a rejected update does not reach
		// ShareGCHandler.GC_Update_Share.
		GC_Update_Share_Msg msg = new GC_Update_Share_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback)) {return;}	

		// 协议 - 相应处理
		ShareGCHandler.GC_Update_Share(msg) ;
	}
	
	//分享 (13814)
	public void GC_Share(MsgReader reader)
	{
		// This is the reply to CG_Share (13813 → 13814). GC_Give_ShareReward below answers 13815
		// with 13816.
		GC_Share_Msg msg = new GC_Share_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback)) {return;}	

		// 协议 - 相应处理
		ShareGCHandler.GC_Share(msg) ;
	}
	
	//领取每日分享奖励 (13816)
	public void GC_Give_ShareReward(MsgReader reader)
	{
		GC_Give_ShareReward_Msg msg = new GC_Give_ShareReward_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback)) {return;}	

		// 协议 - 相应处理
		ShareGCHandler.GC_Give_ShareReward(msg) ;
	}
}
