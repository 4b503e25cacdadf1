/*
 * Describes one exchangeable activity item: item id, allowed and used exchange counts and reset
 * type, then three counted RewardData lists for cost before exchange, cost after exchange and
 * reward, then the optional byte block. Read and Write process the three lists in that exact
 * order, each as an int count followed by that many RewardData entries. Swapping the list order on
 * one side only would hand reward data to a cost list.
 */
using System.Collections.Generic;
using UnityEngine;


//活动兑换物品信息

public class ExchangeActivityItemBean
{
    //物品ID
    public int itemId;
    //可兑换次数
    public int canExchangeTimes;
    //已经兑换次数
    public int getExchangeTimes;
    //重置类型
    public int resetType;
    //兑换前消耗
    public List<RewardData> beforeConsumeList = new List<RewardData>();
    //兑换后消耗
    public List<RewardData> afterConsumeList = new List<RewardData>();
    //物品奖励信息
    public List<RewardData> itemRewardList = new List<RewardData>();
    public short optionalSize;
    public byte[] optionalData;

    public ExchangeActivityItemBean()
    {

    }

    public void Read(MsgReader reader)
    {
        itemId = reader.readInt();
        canExchangeTimes = reader.readInt();
        getExchangeTimes = reader.readInt();
        resetType = reader.readInt();
        {
            int j;
            // With a length of 3 this reads three RewardData entries and appends them; zero or
            // negative reads none.
            int len = reader.readInt();
            j = 0;
            for(; j<len; ++j)
            {
                RewardData temp = new RewardData();
                temp.Read(reader);
                beforeConsumeList.Add(temp);
            }
        }
        {
            int j;
            int len = reader.readInt();
            j = 0;
            for(; j<len; ++j)
            {
                RewardData temp = new RewardData();
                temp.Read(reader);
                afterConsumeList.Add(temp);
            }
        }
        {
            int j;
            int len = reader.readInt();
            j = 0;
            for(; j<len; ++j)
            {
                RewardData temp = new RewardData();
                temp.Read(reader);
                itemRewardList.Add(temp);
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt(itemId);
        writer.writeInt(canExchangeTimes);
        writer.writeInt(getExchangeTimes);
        writer.writeInt(resetType);
        {
            // The count written is the list size at write time; for an empty list only a 0 goes
            // out and the loop is skipped.
            int count = beforeConsumeList.Count;
            writer.writeInt(count);
            int j = 0;
            for(; j<count; ++j)
            {
                beforeConsumeList[j].Write(writer);
            }
        }
        {
            int count = afterConsumeList.Count;
            writer.writeInt(count);
            int j = 0;
            for(; j<count; ++j)
            {
                afterConsumeList[j].Write(writer);
            }
        }
        {
            int count = itemRewardList.Count;
            writer.writeInt(count);
            int j = 0;
            for(; j<count; ++j)
            {
                itemRewardList[j].Write(writer);
            }
        }
        // Missing or mismatched optional bytes are replaced by a zero size.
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
