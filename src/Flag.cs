/*
 * Stores an id, count and status value for one marker and moves them as three ints followed by the
 * optional byte block, Read and Write in the same order.
 */
using UnityEngine;


//各个点标识信息

public class Flag
{
    public int id;
    //数量
    public int count;
    //状态
    public int statusType;
    public short optionalSize;
    public byte[] optionalData;

    public Flag()
    {

    }

    public void Read(MsgReader reader)
    {
        id = reader.readInt();
        count = reader.readInt();
        statusType = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt(id);
        writer.writeInt(count);
        writer.writeInt(statusType);
        // Only a nonzero size whose array length matches is written along with its bytes.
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
