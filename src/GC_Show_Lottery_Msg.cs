/*
 * Holds a result code and a list of LotteryInfo entries, and moves them through MsgReader and
 * MsgWriter in one fixed order: feedback, an int entry count, each entry's own encoding, then a
 * short length and that many trailing bytes. Read and Write must stay in step field for field, or
 * every value after the first mismatch is misread.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Show_Lottery_Msg
{
    public int feedback;
    public List<LotteryInfo> lotteryList = new List<LotteryInfo>();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Show_Lottery_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();

        {
            // A count of zero or below reads no entries, and decoded entries are appended to
            // whatever lotteryList already holds.
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                LotteryInfo item = new LotteryInfo();
                item.Read(reader);
                lotteryList.Add(item);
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
            int size = lotteryList.Count;
            writer.writeInt(size);
            for (int i = 0; i < size; ++i)
            {
                lotteryList[i].Write(writer);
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
