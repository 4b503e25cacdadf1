/// <summary>
/// Sends climb-feature requests to the server. Each method stores a new writer for its code in the
/// inherited static msgWriter, writes any int argument, closes with a short 0 and calls
/// SendPackage(needWait). Six of the nine requests carry nothing but that trailing short. Apart
/// from the panel request, each request's same-named handler in ClimbGCMessage is registered one
/// code higher, such as 10704 and 10705 for the ranking.
/// </summary>
public class ClimbCGMessage : CGMessage 
{
    ///<summary>
    ///请求踏青面板
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Get_ClimbInfo(bool needWait = true)
    {
        // No handler named GC_Get_ClimbInfo is registered; ClimbGCMessage binds GC_Climb_Info to
        // 10703, whose summary marks it as the panel callback.
        msgWriter = ObtainWriter(10700);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///请求排行榜
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Get_ClimbRanking(bool needWait = true)
    {
        msgWriter = ObtainWriter(10704);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///購買一個珍貴道具
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Buy_Precious(bool needWait = true)
    {
        msgWriter = ObtainWriter(10706);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///扫荡
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Sweep_Steps(bool needWait = true)
    {
        msgWriter = ObtainWriter(10708);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///重置扫荡次数
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Reset_Climb(bool needWait = true)
    {
        msgWriter = ObtainWriter(10710);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///请求进行隐士加成属性的变更
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Select_Att(int attid, bool needWait = true)
    {
        msgWriter = ObtainWriter(10712);
        // attid is written unchecked, so the server receives whatever value the caller passes.
        msgWriter.writeInt(attid);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///b拖蓝雪山 玩家进入隐藏本
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Dekaron_HiddenPass(bool needWait = true)
    {
        msgWriter = ObtainWriter(10714);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///蓝拖雪山  通关发奖
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Dekaron_Pass(int degree, bool needWait = true)
    {
        msgWriter = ObtainWriter(10716);
        // degree is the only payload field; it is sent as one int ahead of the trailing short.
        msgWriter.writeInt(degree);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///请求领取章节宝箱
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Pass_Reward(int rewardid, bool needWait = true)
    {
        msgWriter = ObtainWriter(10718);
        msgWriter.writeInt(rewardid);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
