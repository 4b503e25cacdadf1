/*
 * Carries the reply to accepting an application: a feedback code, the role id and an apply state,
 * serialized in that order before the optional byte block.
 */
using UnityEngine;


//批准


public class GC_Accept_Apply_Msg
{
    //当前ui消息
    public int feedback;
    //角色id
    public long uid;
    //(0.不通过，可发布职位信息 1.通过 2.不可发布职位信息)
    public int applyState;
    public short optionalSize;
    public byte[] optionalData;
    
    public GC_Accept_Apply_Msg()
    {
        
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        uid = reader.readLong();
        // The apply state sits after the long role id on the stream and is read as a plain int
        // without range checks.
        applyState = reader.readInt();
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
        writer.writeInt(applyState);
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
