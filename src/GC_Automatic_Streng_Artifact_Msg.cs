/*
 * Returns the outcome of an automatic artifact enhancement run, with feedback code, the reason the
 * run stopped, the luck consumed and the luck added as four ints, then the optional byte block.
 */
using UnityEngine;


//自动强化


public class GC_Automatic_Streng_Artifact_Msg
{
    //当前ui消息
    public int feedback;
    //本次自动强化终止的原因 1.达到最少属性阀值 2.幸运值不够 3.无可强化装备
    public int stopType;
    //幸运值消耗
    public int consumeLuck;
    //强化的幸运值
    public int addLuck;
    public short optionalSize;
    public byte[] optionalData;
    
    public GC_Automatic_Streng_Artifact_Msg()
    {
        
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        // The stop reason is stored as received, its listed meanings are not enforced here, and
        // Write sends back whatever value it holds.
        stopType = reader.readInt();
        consumeLuck = reader.readInt();
        addLuck = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        writer.writeInt(stopType);
        writer.writeInt(consumeLuck);
        writer.writeInt(addLuck);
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
