/*
 * Carries the reply to activating a level fund, with feedback code, active flag and claimable
 * count as three ints followed by the optional byte block, in one order shared by Read and Write.
 */
using UnityEngine;


//激活基金


public class GC_Active_LevelUpFund_Msg
{
    //当前ui消息
    public int feedback;
    //是否激活
    public int isActive;
    //(可领取个数)
    public int activeCount;
    public short optionalSize;
    public byte[] optionalData;
    
    public GC_Active_LevelUpFund_Msg()
    {
        
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        isActive = reader.readInt();
        activeCount = reader.readInt();
        // A zero size leaves optionalData untouched, null on a fresh message, so code reading it
        // must allow for null.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        writer.writeInt(isActive);
        writer.writeInt(activeCount);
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
