/*
 * Builds client-to-server requests for the charge feature and sends them. Every method follows one
 * sequence: ObtainWriter takes the request code and the result is stored in the inherited static
 * msgWriter, the payload fields are written in the order the receiver reads them, a trailing short
 * 0 closes the body, and SendPackage(needWait) sends it. msgWriter is one shared field that each
 * call replaces, so a message has to be written to the end before another builder starts.
 */
using System.Collections.Generic;

public class ChargeCGMessage : CGMessage 
{
    ///<summary>
    ///充值信息
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Charge_Info(bool needWait = true)
    {
        msgWriter = ObtainWriter(10600);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///首冲
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Charge_First_Draw(bool needWait = true)
    {
        msgWriter = ObtainWriter(10602);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///检测订单充值状态
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Check_Charge_Status(List<ChargeNoInfo> chargeNoInfoList, bool needWait = true)
    {
        msgWriter = ObtainWriter(10606);
        int i,cnt;
        // The list goes out as an int count followed by each element's own Write output. An empty
        // list sends count 0 and no elements. A null list throws at Count before anything is sent.
        cnt = chargeNoInfoList.Count;
        msgWriter.writeInt(cnt);
        for (i = 0; i < cnt; i++)
        	chargeNoInfoList[i].Write(msgWriter);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///直购充值
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Charge_Direct(int chargeId, bool needWait = true)
    {
        msgWriter = ObtainWriter(10608);
        msgWriter.writeInt(chargeId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///打开首冲活动界面
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Open_First_Charge(bool needWait = true)
    {
        msgWriter = ObtainWriter(10610);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///打开充值榜单界面
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Open_Charge(bool needWait = true)
    {
        msgWriter = ObtainWriter(10611);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///获取每日特惠的具体信息
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Get_SeckillReward(bool needWait = true)
    {
        msgWriter = ObtainWriter(10613);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
