/*
 * Reports the result of a finished refine on one equipment item: its key, four current attribute
 * values and a grade, then the optional byte block, all in one order shared by Read and Write.
 */
using UnityEngine;


//当前炼化信息

public class EquipFinishSuccinct
{
    //装备Key
    public long key;
    //当前属性值
    public int curValue1;
    //当前属性值
    public int curValue2;
    //当前属性值
    public int curValue3;
    //当前属性值
    public int curValue4;
    //跳出的数值 1.橙色 2.紫色
    public int grade;
    public short optionalSize;
    public byte[] optionalData;

    public EquipFinishSuccinct()
    {

    }

    public void Read(MsgReader reader)
    {
        key = reader.readLong();
        curValue1 = reader.readInt();
        curValue2 = reader.readInt();
        curValue3 = reader.readInt();
        curValue4 = reader.readInt();
        // The grade is read as a plain int after the four values and is not range-checked here.
        grade = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write (MsgWriter writer)
    {
        writer.writeLong(key);
        writer.writeInt(curValue1);
        writer.writeInt(curValue2);
        writer.writeInt(curValue3);
        writer.writeInt(curValue4);
        writer.writeInt(grade);
        // The trailer drops to a zero size when the array length and optionalSize disagree.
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
