/*
 * Serializes one broadcast record. Type, priority, the triggerid string, count and three long time
 * values are followed by a counted list of BroadcastParam and the short-length trailer. Each
 * BroadcastParam reads and writes its own string and trailer through the same stream. Read and
 * Write share one fixed field order.
 */
using System;
using System.Collections.Generic;


public class Broadcast
{

    public int type;
    public int priority;
    public String triggerid;
    public int count;
    public long intervaltime;
    public long createtime;
    public long invalidtime;
    public List<BroadcastParam> paramList = new List<BroadcastParam>();
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        type = reader.readInt();
        priority = reader.readInt();
        triggerid = reader.readUTF();
        count = reader.readInt();
        // intervaltime, createtime and invalidtime are all read as longs in this order.
        intervaltime = reader.readLong();
        createtime = reader.readLong();
        invalidtime = reader.readLong();
        // The int count gives the number of parameter records; a value of zero or less reads none.
        // They are appended to paramList.
        int paramListSize = reader.readInt();
        for (int i = 0; i < paramListSize; i++)
        {
            BroadcastParam _paramList = new BroadcastParam();
            _paramList.Read(reader);
            paramList.Add(_paramList);
        }
        
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(type);
        writer.writeInt(priority);
        writer.writeUTF(triggerid);
        writer.writeInt(count);
        writer.writeLong(intervaltime);
        writer.writeLong(createtime);
        writer.writeLong(invalidtime);
        int paramListSize = (int)paramList.Count;
        writer.writeInt(paramListSize);
        for (int i = 0; i < paramListSize; i++)
        {
            paramList[i].Write(writer);
        }
        
        // The trailer is dropped to a bare 0 length whenever its size and data disagree.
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
