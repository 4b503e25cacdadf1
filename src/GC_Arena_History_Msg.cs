/*
 * Reports a new arena record, with feedback code, current rank, rank rise and a diamond amount as
 * ints in the order Read and Write share, then the optional byte block.
 */
using UnityEngine;


//竞技场超越了历史记录


public class GC_Arena_History_Msg
{
    //当前ui消息
    public int feedback;
    //排名
    public int rank;
    //排名上升
    public int upRank;
    //钻石
    public int diamond;
    public short optionalSize;
    public byte[] optionalData;
    
    public GC_Arena_History_Msg()
    {
        
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        // Rank and rank rise are separate values taken as sent; nothing here derives one from the
        // other.
        rank = reader.readInt();
        upRank = reader.readInt();
        diamond = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        writer.writeInt(rank);
        writer.writeInt(upRank);
        writer.writeInt(diamond);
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
