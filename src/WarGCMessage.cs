/// <summary>
/// Decodes the war module's server replies and hands each to the WarGCHandler method of the same
/// name. CollectObservers binds sixteen IDs, not in numeric order, to sixteen methods. Every method
/// creates its message object, calls Read on the reader, and forwards the message only when
/// MUtils.ShowGCMessageError returns false for the decoded feedback. The class keeps no state of
/// its own.
/// </summary>
public class WarGCMessage : GCMessage
{
    /// <summary>
    /// A method is tied to incoming traffic only through its Register call here. 13801 sits outside
    /// the 136xx block with the other IDs but is handled the same way.
    /// </summary>
    protected override void CollectObservers()
    {
        //请求挑战副本
        Register(13602, new GCMessage.SocketCallbackFunc(GC_War_Start));
        // The list is grouped by feature rather than by number. Search it for an ID before adding
        // a new one so no ID is bound twice.
        Register(13603, new GCMessage.SocketCallbackFunc(GC_War_Xtreme_Info));
        Register(13604, new GCMessage.SocketCallbackFunc(GC_UpdateWar_Xtreme_Info));
        Register(13617, new GCMessage.SocketCallbackFunc(GC_UpdateEliteWar_Gift_Info));
        Register(13618, new GCMessage.SocketCallbackFunc(GC_War_HardWave_Info));
        Register(13619, new GCMessage.SocketCallbackFunc(GC_UpdateWar_HardWave_Info));
        Register(13621, new GCMessage.SocketCallbackFunc(GC_UpdateHardWave_Gift_Info));
        Register(13606, new GCMessage.SocketCallbackFunc(GC_War_End));
        Register(13608, new GCMessage.SocketCallbackFunc(GC_War_Info));
        Register(13623, new GCMessage.SocketCallbackFunc(GC_UpdateFirstKill_Info));
        Register(13624, new GCMessage.SocketCallbackFunc(GC_UpdateMaxWaveCount_Info));
        Register(13610, new GCMessage.SocketCallbackFunc(GC_War_Hero_In));
        Register(13612, new GCMessage.SocketCallbackFunc(GC_War_getReward));
        Register(13614, new GCMessage.SocketCallbackFunc(GC_Reset_WaveInfo));
        //最新的战报信息
        Register(13801, new GCMessage.SocketCallbackFunc(GC_War_Report));
        Register(13626, new GCMessage.SocketCallbackFunc(GC_Update_WavePvp));
    }

    //挑战副本
    public void GC_War_Start(MsgReader reader)
    {
        GC_War_Start_Msg msg = new GC_War_Start_Msg();
        msg.Read(reader);
        // Read comes first so the feedback test sees the decoded value. When ShowGCMessageError
        // returns true, the method returns and WarGCHandler.GC_War_Start is never called.
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarGCHandler.GC_War_Start(msg);
    }

    //引导章节状态
    public void GC_War_Xtreme_Info(MsgReader reader)
    {
        GC_War_Xtreme_Info_Msg msg = new GC_War_Xtreme_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarGCHandler.GC_War_Xtreme_Info(msg);
    }

    //经典副本奖励更新
    public void GC_UpdateWar_Xtreme_Info(MsgReader reader)
    {
        GC_UpdateWar_Xtreme_Info_Msg msg = new GC_UpdateWar_Xtreme_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarGCHandler.GC_UpdateWar_Xtreme_Info(msg);
    }

    //经典副本章节奖励更新
    public void GC_UpdateEliteWar_Gift_Info(MsgReader reader)
    {
        // The chapter gift updates for the two chapter types use different message types, 13617
        // here and 13621 below, even though their flow is identical.
        GC_UpdateEliteWar_Gift_Info_Msg msg = new GC_UpdateEliteWar_Gift_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarGCHandler.GC_UpdateEliteWar_Gift_Info(msg);
    }

    //困难副本状态返回
    public void GC_War_HardWave_Info(MsgReader reader)
    {
        GC_War_HardWave_Info_Msg msg = new GC_War_HardWave_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarGCHandler.GC_War_HardWave_Info(msg);
    }

    //困难副本奖励信息
    public void GC_UpdateWar_HardWave_Info(MsgReader reader)
    {
        GC_UpdateWar_HardWave_Info_Msg msg = new GC_UpdateWar_HardWave_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarGCHandler.GC_UpdateWar_HardWave_Info(msg);
    }

    //困难副本章节奖励更新
    public void GC_UpdateHardWave_Gift_Info(MsgReader reader)
    {
        GC_UpdateHardWave_Gift_Info_Msg msg = new GC_UpdateHardWave_Gift_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarGCHandler.GC_UpdateHardWave_Gift_Info(msg);
    }

    //副本通关
    public void GC_War_End(MsgReader reader)
    {
        GC_War_End_Msg msg = new GC_War_End_Msg();
        msg.Read(reader);
        // The stage-end reply uses the same guard: WarGCHandler.GC_War_End receives only messages
        // for which ShowGCMessageError returns false.
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarGCHandler.GC_War_End(msg);
    }

    //获取副本信息
    public void GC_War_Info(MsgReader reader)
    {
        GC_War_Info_Msg msg = new GC_War_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarGCHandler.GC_War_Info(msg);
    }

    //副本通关奖励
    public void GC_UpdateFirstKill_Info(MsgReader reader)
    {
        GC_UpdateFirstKill_Info_Msg msg = new GC_UpdateFirstKill_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarGCHandler.GC_UpdateFirstKill_Info(msg);
    }

    //副本击破奖励
    public void GC_UpdateMaxWaveCount_Info(MsgReader reader)
    {
        // 13624 has its own message type even though its path matches 13623's, so a change to one
        // reader does not affect the other.
        GC_UpdateMaxWaveCount_Info_Msg msg = new GC_UpdateMaxWaveCount_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarGCHandler.GC_UpdateMaxWaveCount_Info(msg);
    }

    //战场内英雄突进
    public void GC_War_Hero_In(MsgReader reader)
    {
        GC_War_Hero_In_Msg msg = new GC_War_Hero_In_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarGCHandler.GC_War_Hero_In(msg);
    }

    //领取副本奖励
    public void GC_War_getReward(MsgReader reader)
    {
        GC_War_getReward_Msg msg = new GC_War_getReward_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarGCHandler.GC_War_getReward(msg);
    }

    //重置副本信息
    public void GC_Reset_WaveInfo(MsgReader reader)
    {
        GC_Reset_WaveInfo_Msg msg = new GC_Reset_WaveInfo_Msg();
        msg.Read(reader);
        // If ShowGCMessageError returns true here, WarGCHandler.GC_Reset_WaveInfo is not called
        // for this reply.
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarGCHandler.GC_Reset_WaveInfo(msg);
    }

    //最新副本战报
    public void GC_War_Report(MsgReader reader)
    {
        GC_War_Report_Msg msg = new GC_War_Report_Msg();
        msg.Read(reader);
        // The report reply is decoded into its own GC_War_Report_Msg. How its fields relate to
        // what CG_War_Report sent is defined by that type's Read, not here.
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarGCHandler.GC_War_Report(msg);
    }

    #region 副本模块战报
    //副本战报校验结果返回
    public void GC_Update_WavePvp(MsgReader reader)
    {
        // 13626 is registered in this class, while its neighbor 13627 goes to WarDailyGCMessage.
        // The two share the feedback guard but reach different handlers.
        GC_Update_WavePvp_Msg msg = new GC_Update_WavePvp_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarGCHandler.GC_Update_WavePvp(msg);
    }
    #endregion
}
