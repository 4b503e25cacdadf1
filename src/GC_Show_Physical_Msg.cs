/*
 * Wraps a result code and one nested PhysicalInfo, which reads and writes its own fields between
 * feedback and the optional trailing byte block.
 */
using UnityEngine;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Show_Physical_Msg
{
    public int feedback;
    /// <summary>
    /// Created with the message so that Read can fill it in place; Write calls it directly, so
    /// setting it to null would make Write throw a NullReferenceException.
    /// </summary>
    public PhysicalInfo physicalInfo = new PhysicalInfo();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Show_Physical_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        physicalInfo.Read(reader);
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes( optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        physicalInfo.Write(writer);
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
