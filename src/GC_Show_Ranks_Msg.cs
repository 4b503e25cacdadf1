/*
 * Decodes and encodes a result code, an isBest int and a list of BallotRankBean entries, followed
 * by the optional trailing byte block. The count is written before the entries so that the reader
 * knows how many BallotRankBean.Read calls to make.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Show_Ranks_Msg
{
    public int feedback;
    /// <summary>
    /// Sent as a plain int, and nothing here limits its value.
    /// </summary>
    public int isBest;
    public List<BallotRankBean> BallotsList = new List<BallotRankBean>();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Show_Ranks_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        isBest = reader.readInt();

        {
            // A new instance starts with an empty list and decoded entries are appended to it, so
            // reading twice into one instance keeps the first batch.
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                BallotRankBean item = new BallotRankBean();
                item.Read(reader);
                BallotsList.Add(item);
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
        writer.writeInt(isBest);

        
        {
            int size = BallotsList.Count;
            writer.writeInt(size);
            for (int i = 0; i < size; ++i)
            {
                BallotsList[i].Write(writer);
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
