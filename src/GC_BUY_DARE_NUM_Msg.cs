/*
 * Returns the result of buying challenge attempts, with a feedback code, the bought count and the
 * purchasable count as three ints, then the optional byte block, in the order shared by Read and
 * Write.
 */
using UnityEngine;


//返回挑战剩余次数


public class GC_BUY_DARE_NUM_Msg
{
    //当前ui消息
    public int feedback;
    //已购买数量
    public int buyFreeNum;
    //可购买数量
    public int draeNum;
    public short optionalSize;
    public byte[] optionalData;
    
    public GC_BUY_DARE_NUM_Msg()
    {
        
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        buyFreeNum = reader.readInt();
        draeNum = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        writer.writeInt(buyFreeNum);
        writer.writeInt(draeNum);
        // The byte block goes out only when its declared size is nonzero and matches the array.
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
