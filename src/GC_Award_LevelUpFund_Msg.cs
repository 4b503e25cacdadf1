/*
 * Returns a fund claim result as a feedback code followed by one embedded FundRewardInfo and then
 * this message's own optional byte block.
 */
using UnityEngine;


//领取基金


public class GC_Award_LevelUpFund_Msg
{
    //当前ui消息
    public int feedback;
    public FundRewardInfo fundRewardInfo = new FundRewardInfo();
    public short optionalSize;
    public byte[] optionalData;
    
    public GC_Award_LevelUpFund_Msg()
    {
        
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        // The embedded object reads its two ints and its own trailer here, so its bytes end before
        // this message's size short is read.
        fundRewardInfo.Read(reader);
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        fundRewardInfo.Write(writer);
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
