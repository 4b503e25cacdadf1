/*
 * Decodes and encodes a result code and a list of RewardData entries, framed the same way as
 * GC_Smelter_Show_Decompose_Msg: an int count before the entries and a byte block with a short
 * prefix at the end.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Smelter_Show_Recover_Msg
{
    public int feedback;
    /// <summary>
    /// 奖励list
    /// </summary>
    public List<RewardData> rewardList = new List<RewardData>();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Smelter_Show_Recover_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();

        {
            // Entries carry no length of their own, so each RewardData.Read must take exactly what
            // its Write produced, or the trailing length is read from the wrong place.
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
            // An empty list still writes its count of 0.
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
