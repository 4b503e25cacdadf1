/*
 * Moves a result code and two int fields, useWorship then canBallot, followed by the optional
 * trailing bytes. There is no list, so apart from that block the layout is fixed.
 */
using UnityEngine;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Show_Worship_Msg
{
    public int feedback;
    /// <summary>
    /// 使用崇拜次数
    /// </summary>
    public int useWorship;
    /// <summary>
    /// 是否投过票
    /// </summary>
    public int canBallot;
    public short optionalSize;
    public byte[] optionalData;

    public GC_Show_Worship_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        useWorship = reader.readInt();
        // Sent as an int, so the receiver gets whatever value was set, not only 0 or 1.
        canBallot = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes( optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        writer.writeInt(useWorship);
        writer.writeInt(canBallot);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {           
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
