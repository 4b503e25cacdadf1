/*
 * Moves only an int result code and the optional trailing byte block, in that order, through
 * MsgReader and MsgWriter.
 */
using UnityEngine;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Succinct_Artifact_Msg
{
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;

    public GC_Succinct_Artifact_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        // A length of 0 or below means no bytes follow, so optionalData is left untouched.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes( optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        // Mismatched sizes are sent as 0 so that the block stays readable.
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
