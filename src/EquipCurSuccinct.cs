/*
 * Carries the current refining state of one equipment item, the item key, four attribute values
 * and the refine count followed by the optional byte block, with Read and Write handling value1 to
 * value4 in numeric order right after the key.
 */
using UnityEngine;


//当前炼化信息

public class EquipCurSuccinct
{
    //装备Key
    public long key;
    //当前属性值
    public int value1;
    //当前属性值
    public int value2;
    //当前属性值
    public int value3;
    //当前属性值
    public int value4;
    //炼化次数
    public int succinctTimes;
    public short optionalSize;
    public byte[] optionalData;

    public EquipCurSuccinct()
    {

    }

    public void Read(MsgReader reader)
    {
        key = reader.readLong();
        value1 = reader.readInt();
        value2 = reader.readInt();
        value3 = reader.readInt();
        value4 = reader.readInt();
        succinctTimes = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write (MsgWriter writer)
    {
        writer.writeLong(key);
        writer.writeInt(value1);
        writer.writeInt(value2);
        writer.writeInt(value3);
        writer.writeInt(value4);
        writer.writeInt(succinctTimes);
        // For example optionalSize 2 with a 2-byte array writes the short 2 and then both bytes; a
        // null array writes only 0.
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
