/*
 * Sends share and invitation requests. Each static method puts the writer for its id into the
 * shared static msgWriter, writes at most one int or string argument, closes with a zero short and
 * sends with needWait passed through.
 */
using UnityEngine;

public class ShareCGMessage : CGMessage
{
    public ShareCGMessage() : base() { }

    //发送 领取分享好友奖励 (13804)
    public static void CG_Get_InvitationReward(int invitationid, bool needWait = true)
    {
        msgWriter = ObtainWriter(13804);
        // The body is one int followed by the trailer. For invitationid 42 that is int 42, short
        // 0.
        msgWriter.writeInt(invitationid);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //发送 领取互动目标奖励 (13806)
    public static void CG_Get_ActionReward(bool needWait = true)
    {
        msgWriter = ObtainWriter(13806);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //发送 填写邀请码 (13808)
    public static void CG_Invitation(string invitationnum, bool needWait = true)
    {
        msgWriter = ObtainWriter(13808);
        // This is the only method here that writes a string, using writeUTF before the zero
        // trailer.
        msgWriter.writeUTF(invitationnum);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //发送 请求邀请进度 (13817)
    public static void CG_Get_ActionCount(bool needWait = true)
    {
        msgWriter = ObtainWriter(13817);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //发送 请求已填写的邀请码 (13819)
    public static void CG_Get_Invitation(bool needWait = true)
    {
        msgWriter = ObtainWriter(13819);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
	
	//发送 请求分享奖励数据 (13813)
    public static void CG_Share(int shareid, bool needWait = true)
    {
        // CG_Share and CG_Give_ShareReward write identical bodies, an int id followed by the
        // trailer. Only the message id, 13813 or 13815, tells them apart.
        msgWriter = ObtainWriter(13813);
        msgWriter.writeInt(shareid) ;
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //发送 领取每日分享奖励 (13815)
    public static void CG_Give_ShareReward(int shareid, bool needWait = true)
    {
        msgWriter = ObtainWriter(13815);
        msgWriter.writeInt(shareid);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
