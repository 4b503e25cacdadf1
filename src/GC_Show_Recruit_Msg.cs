/*
 * Holds a result code, two recruit counters and a list of RecruitInfo entries, moved in the order
 * feedback, pubGeneralCount, pubSpecialCount, entry count, entries, trailing block. Both counters
 * are ints read in the order they are written, so swapping their lines in only one method would
 * exchange their values on the other side.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Show_Recruit_Msg
{
    /// <summary>
    /// 0：成功
    /// </summary>
    public int feedback;
    /// <summary>
    /// 普通招募次数
    /// </summary>
    public int pubGeneralCount;
    /// <summary>
    /// 高级召唤次数
    /// </summary>
    public int pubSpecialCount;
    public List<RecruitInfo> recruitList = new List<RecruitInfo>();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Show_Recruit_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        pubGeneralCount = reader.readInt();
        pubSpecialCount = reader.readInt();

        {
            // For example, a count of 2 makes two RecruitInfo.Read calls before the trailing
            // length is read.
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                RecruitInfo item = new RecruitInfo();
                item.Read(reader);
                recruitList.Add(item);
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
        writer.writeInt(pubGeneralCount);
        writer.writeInt(pubSpecialCount);

        
        {
            int size = recruitList.Count;
            writer.writeInt(size);
            for (int i = 0; i < size; ++i)
            {
                recruitList[i].Write(writer);
            }
        }
        // The trailing bytes go out only when optionalSize is positive and equals
        // optionalData.Length; otherwise a single 0 length is written.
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
