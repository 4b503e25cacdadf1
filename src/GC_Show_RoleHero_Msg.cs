/*
 * Wraps a result code and a nested ArenaInfo, which encodes itself between feedback and the
 * optional trailing bytes.
 */
using UnityEngine;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Show_RoleHero_Msg
{
    public int feedback;
    /// <summary>
    /// 个人竞技场
    /// </summary>
    public ArenaInfo arenaInfo = new ArenaInfo();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Show_RoleHero_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        // Read fills the ArenaInfo made at construction and does not replace it, so any reference
        // held to arenaInfo sees the new values.
        arenaInfo.Read(reader);
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes( optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        arenaInfo.Write(writer);
        // A negative optionalSize can never equal an array length, so it is sent as 0.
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
