/*
 * Holds only a result code and the optional trailing byte block: an int feedback, a short length,
 * then that many bytes when the length is positive.
 */
using UnityEngine;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Streng_Ornaments_Msg
{
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;

    public GC_Streng_Ornaments_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes( optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        // The length and bytes are sent only when optionalSize is non-zero and equals
        // optionalData.Length; otherwise just a 0 short is written.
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
