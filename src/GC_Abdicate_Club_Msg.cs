/*
 * Carries a feedback code and a role id for a club abdication reply, read and written as an int
 * then a long, followed by the optional byte block.
 */
using UnityEngine;


//禅让


public class GC_Abdicate_Club_Msg
{
    //当前ui消息
    public int feedback;
    //角色id
    public long uid;
    public short optionalSize;
    public byte[] optionalData;
    
    public GC_Abdicate_Club_Msg()
    {
        
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        uid = reader.readLong();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        writer.writeLong(uid);
        // An empty or mismatched trailer goes out as a single zero size, which Read on the other
        // side treats as no bytes.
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
