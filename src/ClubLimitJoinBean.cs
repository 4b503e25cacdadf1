/*
 * Holds the three short limits for joining a club, condition, level and VIP, and serializes them
 * in that order followed by an optional byte block; ClubInfoBean embeds one of these inside its
 * own stream.
 */
using UnityEngine;


//军团限制加入

public class ClubLimitJoinBean
{
    //条件
    public short limitCond;
    //等级
    public short limitLv;
    //VIP
    public short limitVip;
    public short optionalSize;
    public byte[] optionalData;

    public ClubLimitJoinBean()
    {

    }

    public void Read(MsgReader reader)
    {
        limitCond = reader.readShort();
        limitLv = reader.readShort();
        limitVip = reader.readShort();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write (MsgWriter writer)
    {
        writer.writeShort(limitCond);
        writer.writeShort(limitLv);
        writer.writeShort(limitVip);
        // Writing a zero size keeps the stream readable when the array is missing or its length
        // disagrees with optionalSize.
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
