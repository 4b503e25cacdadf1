/*
 * Carries the feedback code for a vice-leader appointment reply, then the optional byte block,
 * read and written in that order.
 */
using UnityEngine;


//任命副军团长


public class GC_Appoint_ViceLead_Msg
{
    //当前ui消息
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    
    public GC_Appoint_ViceLead_Msg()
    {
        
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        // A negative size reads no bytes but is kept in optionalSize; a later Write still emits 0
        // because no array length can match it.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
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
