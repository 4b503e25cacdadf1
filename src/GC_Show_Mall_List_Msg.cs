/*
 * Carries a result code and a list of MallInfo entries, decoding them from MsgReader and encoding
 * them to MsgWriter in the same order: feedback, an int entry count, the entries, then a
 * short-prefixed trailing byte block. Each MallInfo reads and writes its own fields, so this class
 * only frames the list.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao.GameSetting;
using FengBao.View;
using FengBao.StaticData;
using sdata = FengBao.StaticData;
using FengBao.NPC;

public class GC_Show_Mall_List_Msg
{
    /// <summary>
    /// 0:成功
    /// </summary>
    public int feedback;
    public List<MallInfo> mallInfoList = new List<MallInfo>();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Show_Mall_List_Msg()
    {

    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();

        {
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                MallInfo item = new MallInfo();
                item.Read(reader);
                mallInfoList.Add(item);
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
            int size = mallInfoList.Count;
            writer.writeInt(size);
            for (int i = 0; i < size; ++i)
            {
                mallInfoList[i].Write(writer);
            }
        }
        // A trailing block that doesn't fit, such as optionalSize 5 with a 4-byte array, is sent
        // as length 0 with no bytes, so the receiver still parses a valid message.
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
