/*
 * Holds the state of a turntable draw: a result code, seven ints and one long, then three lists,
 * the first two of TurnTableRewardData and the third of RewardItemData, followed by the optional
 * trailing bytes. Read and Write walk the same order: feedback, trurnTableScore, freeTime,
 * poolDiamond, remainFreeTime, oneTurnCost, tenTurnCost, oneTurnScore, oneTurnGivePool, then
 * personRecordList, serverRecordList and rewardItemDataList, each with its own int count in front.
 * Because the two record lists share one element type, only their position tells them apart on the
 * wire.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Show_TurnTable_Msg
{
    public int feedback;
    /// <summary>
    /// 转盘积分
    /// </summary>
    public int trurnTableScore;
    /// <summary>
    /// 免费抽取倒计时  结束时间的时间戳
    /// </summary>
    public long freeTime;
    /// <summary>
    /// 奖励池钻石数
    /// </summary>
    public int poolDiamond;
    /// <summary>
    /// An int placed between poolDiamond and oneTurnCost on the wire, and nothing here checks its
    /// range.
    /// </summary>
    public int remainFreeTime;
    /// <summary>
    /// 1次抽取花费的钻石数
    /// </summary>
    public int oneTurnCost;
    /// <summary>
    /// 10次抽取花费的钻石数
    /// </summary>
    public int tenTurnCost;
    /// <summary>
    /// 1次抽取增加积分
    /// </summary>
    public int oneTurnScore;
    /// <summary>
    /// 抽取一次 增加全境一次积分的钻石数
    /// </summary>
    public int oneTurnGivePool;
    /// <summary>
    /// 个人抽奖记录列表
    /// </summary>
    public List<TurnTableRewardData> personRecordList = new List<TurnTableRewardData>();
    /// <summary>
    /// 全境记录
    /// </summary>
    public List<TurnTableRewardData> serverRecordList = new List<TurnTableRewardData>();
    /// <summary>
    /// 奖励道具列表
    /// </summary>
    public List<RewardItemData> rewardItemDataList = new List<RewardItemData>();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Show_TurnTable_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        trurnTableScore = reader.readInt();
        // freeTime is the only long among the fixed fields and is read right after
        // trurnTableScore, so both sides must keep the long call at this point.
        freeTime = reader.readLong();
        poolDiamond = reader.readInt();
        remainFreeTime = reader.readInt();
        oneTurnCost = reader.readInt();
        tenTurnCost = reader.readInt();
        oneTurnScore = reader.readInt();
        oneTurnGivePool = reader.readInt();

        {
            // Each list has its own count. For example, counts 3, 0 and 2 mean three personal
            // records, no server-wide records, then two reward items, and nothing but position
            // separates the first two lists.
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                TurnTableRewardData item = new TurnTableRewardData();
                item.Read(reader);
                personRecordList.Add(item);
            }
        }

        {
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                TurnTableRewardData item = new TurnTableRewardData();
                item.Read(reader);
                serverRecordList.Add(item);
            }
        }

        {
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                RewardItemData item = new RewardItemData();
                item.Read(reader);
                rewardItemDataList.Add(item);
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes( optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        writer.writeInt(trurnTableScore);
        writer.writeLong(freeTime);
        writer.writeInt(poolDiamond);
        writer.writeInt(remainFreeTime);
        writer.writeInt(oneTurnCost);
        writer.writeInt(tenTurnCost);
        writer.writeInt(oneTurnScore);
        writer.writeInt(oneTurnGivePool);

        
        {
            int size = personRecordList.Count;
            writer.writeInt(size);
            for (int i = 0; i < size; ++i)
            {
                personRecordList[i].Write(writer);
            }
        }
        
        {
            // The server-wide list is written second, after every personal record, to match the
            // second read loop.
            int size = serverRecordList.Count;
            writer.writeInt(size);
            for (int i = 0; i < size; ++i)
            {
                serverRecordList[i].Write(writer);
            }
        }
        
        {
            int size = rewardItemDataList.Count;
            writer.writeInt(size);
            for (int i = 0; i < size; ++i)
            {
                rewardItemDataList[i].Write(writer);
            }
        }
        // Only a positive optionalSize that equals optionalData.Length sends the bytes, and
        // anything else sends a 0 length.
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
