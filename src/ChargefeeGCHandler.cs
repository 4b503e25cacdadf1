/*
 * Handles world red-packet messages by opening main-city panels, passing the message as panel data
 * where the panel takes it. The request time is stored on SystemDataCenter.
 */
using UnityEngine;

public class ChargefeeGCHandler
{
    public ChargefeeGCHandler()
    {
    }

    // 世界红包
    public static void GC_Show_ChargeFee(GC_Show_ChargeFee_Msg msg)
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("UIgetredpacket", msg);
    }

    // 世界红包
    public static void GC_Rob_ChargeFee(GC_Rob_ChargeFee_Msg msg)
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("UIredpacketlist", msg);
    }

    // 世界红包
    public static void GC_Click_Best_ChargeFee(GC_Click_Best_ChargeFee_Msg msg)
    {
        // Opens the list panel without data; nothing from this message reaches it.
        UIPanelManagerMainCity.GetInstance().OpenPanel("UIredpacketlist");
    }

    // 世界红包
    public static void GC_ChargeFee_Time(GC_ChargeFee_Time_Msg msg)
    {
        SystemDataCenter.SetworldRedPacketRequestTime(msg.chargeFeeTime);
    }
}
