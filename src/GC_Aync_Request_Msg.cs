/*
 * Returns a feedback code and a counted list of short request ids followed by the optional byte
 * block, where, unlike the object lists elsewhere, each id is a single short read or written
 * directly.
 */
using System.Collections.Generic;
using UnityEngine;


//请求请求列表的返回


public class GC_Aync_Request_Msg
{
    //当前ui消息 0:成功, 1:已经不在军团, 2:排序非法, 3:请求数量太多
    public int feedback;
    //已经同步过的请求idlist
    public List<short> requestIdList = new List<short>();
    public short optionalSize;
    public byte[] optionalData;
    
    public GC_Aync_Request_Msg()
    {
        
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt();
        {
            // For a count of 3 this reads three shorts and appends them in order; zero or negative
            // reads none.
            int count = reader.readInt();
            int i = 0;
            for(; i < count; ++i)
            {
                requestIdList.Add(reader.readShort());
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback);
        {
            // The prefix goes out through the int call even though each id goes through the short
            // call.
            int count = requestIdList.Count;
            writer.writeInt(count);
            int i = 0;
            for(; i < count; ++i)
            {
                writer.writeShort(requestIdList[i]);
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
