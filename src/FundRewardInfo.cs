/*
 * Holds one fund reward level and its claim flag, serialized as two ints then the optional byte
 * block; GC_Award_LevelUpFund_Msg embeds one of these in its own stream.
 */
using UnityEngine;


//基金

public class FundRewardInfo
{
    //等级
    public int lv;
    //0 未领取 1 已领取
    public int isAward;
    public short optionalSize;
    public byte[] optionalData;

    public FundRewardInfo()
    {

    }

    public void Read(MsgReader reader)
    {
        lv = reader.readInt();
        // The flag is taken as a raw int with no check on its value.
        isAward = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt(lv);
        writer.writeInt(isAward);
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
