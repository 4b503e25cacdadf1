/*
 * Carries a result code, a type number and a list of RewardData entries, moved as feedback, type,
 * entry count, entries and then the optional trailing bytes. The type only labels the list and
 * does not change how the entries are read or written.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Sys_Reward_Msg
{
    public int feedback;
    /// <summary>
    /// 类型：1：抽卡、2：合成、3：贪婪之巢、4：怨灵神殿、5：一次性分解（分解器）
    /// </summary>
    public int type;
    public List<RewardData> rewardList = new List<RewardData>();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Sys_Reward_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        // Any int is accepted, and nothing here checks it against the listed types.
        type = reader.readInt();

        {
            // A count of 3 makes three RewardData.Read calls, appended to rewardList in the order
            // they arrive.
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                RewardData item = new RewardData();
                item.Read(reader);
                rewardList.Add(item);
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
        writer.writeInt(type);

        
        {
            // Entries are written in list order, so the receiver rebuilds them in the same order.
            int size = rewardList.Count;
            writer.writeInt(size);
            for (int i = 0; i < size; ++i)
            {
                rewardList[i].Write(writer);
            }
        }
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
