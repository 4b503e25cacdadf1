/*
 * Carries a result code, a rankType int and a list of RankInfo entries, sent as feedback,
 * rankType, entry count, the entries, then a short length and optional bytes. Read and Write walk
 * the same sequence, so they must change together.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Show_Rank_Msg
{
    public int feedback;
    public int rankType;
    public List<RankInfo> rankInfoList = new List<RankInfo>();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Show_Rank_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        rankType = reader.readInt();

        {
            // Entries are decoded one after another with no length per entry, so each RankInfo
            // must consume exactly what its Write produced.
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                RankInfo item = new RankInfo();
                item.Read(reader);
                rankInfoList.Add(item);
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
        writer.writeInt(rankType);

        
        {
            int size = rankInfoList.Count;
            // The count is taken from the list at write time, so an empty list writes just a 0.
            writer.writeInt(size);
            for (int i = 0; i < size; ++i)
            {
                rankInfoList[i].Write(writer);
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
