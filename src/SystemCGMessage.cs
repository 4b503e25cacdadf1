/*
 * Sends system requests: time, login and logout notices, equipment lookups, world chat, the key
 * notice and rating. Each goes through the shared static msgWriter, writes its arguments in order,
 * adds a zero short and sends.
 */
using UnityEngine;

public class SystemCGMessage : CGMessage
{
    public SystemCGMessage() : base() { }

    //发送 请求服务器 时间 (13401)
    public static void CG_Sys_GetTime(bool needWait = true)
    {
        msgWriter = ObtainWriter(13401);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //发送 登陆通知后台 (13404)
    public static void CG_Sys_Backstage(int msgtype, bool needWait = true)
    {
        msgWriter = ObtainWriter(13404);
        msgWriter.writeInt(msgtype);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //发送 登出后台 (13406)
    public static void CG_Sys_Exit(bool needWait = true)
    {
        msgWriter = ObtainWriter(13406);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //发送 请求查看装备声缀 (13408)
    public static void CG_Get_Equipment_Ornaments(long uid, long heroid, bool needWait = true)
    {
        msgWriter = ObtainWriter(13408);

        // uid is written before heroid, both as longs. For uid 1 and heroid 2 the body is long 1,
        // long 2, short 0.
        msgWriter.writeLong(uid);
        msgWriter.writeLong(heroid);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //发送 世界聊天 (13414)
    public static void CG_Send_WorldOut(int msgtype, string content, bool needWait = true)
    {
        msgWriter = ObtainWriter(13414);
        // The int msgtype comes before the chat text, which is written with writeUTF.
        msgWriter.writeInt(msgtype);
        msgWriter.writeUTF(content);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //发送 客户端告知服务器自己输入过激活码了 (13411)
    public static void CG_Key(bool needWait = true)
    {
        // Like the time, exit and rating requests, this has no arguments, so the body is just the
        // zero short.
        msgWriter = ObtainWriter(13411);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //发送 评分 (13412)
    public static void CG_Commentary_Reward(bool needWait = true)
    {
        msgWriter = ObtainWriter(13412);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

}
