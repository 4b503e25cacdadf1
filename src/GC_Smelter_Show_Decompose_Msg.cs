/*
 * Carries a result code and a list of RewardData entries, written as feedback, entry count,
 * entries and the optional trailing bytes. Each RewardData encodes itself, so this class only adds
 * the count that tells the reader how many entries to decode.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Smelter_Show_Decompose_Msg
{
    public int feedback;
    /// <summary>
    /// 奖励list
    /// </summary>
    public List<RewardData> rewardList = new List<RewardData>();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Smelter_Show_Decompose_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();

        {
            // A count of 4 leads to four RewardData.Read calls, each added to the end of
            // rewardList.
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

        
        {
            int size = rewardList.Count;
            writer.writeInt(size);
            for (int i = 0; i < size; ++i)
            {
                rewardList[i].Write(writer);
            }
        }
        // A size that doesn't match the array, for example 6 against 5 bytes, is sent as 0 with no
        // bytes.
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
