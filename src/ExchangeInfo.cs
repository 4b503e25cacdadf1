/*
 * Carries one exchange record, the activity id, exchange id and exchange quantity as ints, then
 * the optional byte block, with Read and Write following the same order.
 */
using UnityEngine;


//兑换信息

public class ExchangeInfo
{
    //活动ID
    public int activityId;
    //兑换ID
    public int exchangeId;
    //兑换数量
    public int exchangeNum;
    public short optionalSize;
    public byte[] optionalData;

    public ExchangeInfo()
    {

    }

    public void Read(MsgReader reader)
    {
        activityId = reader.readInt();
        exchangeId = reader.readInt();
        exchangeNum = reader.readInt();
        // The size is read before any bytes; a positive value such as 5 is passed to readBytes and
        // the result stored in optionalData.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
        
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt(activityId);
        writer.writeInt(exchangeId);
        writer.writeInt(exchangeNum);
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
