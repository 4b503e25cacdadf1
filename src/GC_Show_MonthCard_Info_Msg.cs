/*
 * Decodes and encodes a result code plus a list of MonthCardInfo records, sent as feedback, count,
 * records, then an optional byte block with its short length first. Read and Write use the same
 * sequence, so a change to one must be made in the other as well.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Show_MonthCard_Info_Msg
{
    public int feedback;
    public List<MonthCardInfo> monthCardList = new List<MonthCardInfo>();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Show_MonthCard_Info_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();

        {
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                MonthCardInfo item = new MonthCardInfo();
                item.Read(reader);
                monthCardList.Add(item);
            }
        }
        // A length of 0 or below reads nothing and leaves optionalData as it was, which is null on
        // a new instance.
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
            int size = monthCardList.Count;
            writer.writeInt(size);
            for (int i = 0; i < size; ++i)
            {
                monthCardList[i].Write(writer);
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
