/*
 * Carries just an int result code plus the optional trailing block, a short length followed by
 * that many bytes.
 */
using UnityEngine;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Sweep_Steps_Msg
{
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;

    public GC_Sweep_Steps_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            // With a length of 8 the next 8 bytes become optionalData, and a length of 0 or less
            // reads nothing.
            optionalData = reader.readBytes( optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        // Writes 0 unless optionalSize matches the array.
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
