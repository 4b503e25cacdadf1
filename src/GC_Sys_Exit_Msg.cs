/*
 * Encodes and decodes an int feedback value followed by an optional byte block with its short
 * length first.
 */
using UnityEngine;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Sys_Exit_Msg
{
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;

    public GC_Sys_Exit_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        // The length is read right after feedback, and a positive value is taken as the exact
        // number of bytes to read next.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes( optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        // When the size and the array disagree, only a 0 short is written.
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
