/*
 * Carries only a feedback code for an early-finish artifact enhancement reply, followed by the
 * optional byte block.
 */
using UnityEngine;


//提前结束强化


public class GC_Advance_Artifact_Msg
{
    //当前ui消息
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    
    public GC_Advance_Artifact_Msg()
    {
        
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        // The byte block is written only when optionalSize is nonzero and equals the array length;
        // otherwise a zero short is written instead.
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
