/*
 * Serializes an exchange activity reply: feedback, activity id, 64-bit start and end times, a
 * count-prefixed list of exchange items and an optional byte block, read and written in one fixed
 * order.
 */
using FengBao_StaticData;
using System.Collections.Generic;

public class GC_Show_ExchangeDetail_Msg {

    public int feedback /** int 32-bit */;

    public int activityId /** int 32-bit */;

    public long startTime /** int 64-bit */;

    public long endTime /** int 64-bit */;

    public List<ExchangeActivityItemBean> exchangeActivityItemList = new List<ExchangeActivityItemBean>();

    public short optionalSize;

    public byte[] optionalData;

    public GC_Show_ExchangeDetail_Msg() {
	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
		activityId = reader.readInt();
		// Both times are 64-bit and are read consecutively.
		startTime = reader.readLong();
		endTime = reader.readLong();
        {
        // Entries decode in sequence and are appended to the list.
        int exchangeActivityItemListSize = reader.readInt();
        for (int i = 0; i< exchangeActivityItemListSize; ++i) {
            ExchangeActivityItemBean item = new ExchangeActivityItemBean();
            item.Read(reader);
            exchangeActivityItemList.Add(item);
        }
        }
        optionalSize = reader.readShort();
        
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}

	}

	public void Write(MsgWriter writer) {
		
		writer.writeInt((int)feedback);
		writer.writeInt((int)activityId);
		writer.writeLong((long)startTime);
		writer.writeLong((long)endTime);
        {
        // The prefix written here is the count that Read uses to know how many entries to decode.
        int exchangeActivityItemListSize = exchangeActivityItemList.Count;
        writer.writeInt(exchangeActivityItemListSize);
        for (int i = 0; i < exchangeActivityItemListSize; ++i) {
            ExchangeActivityItemBean item = exchangeActivityItemList[i];
            item.Write(writer);
        }
        }
        // For example, size 2 with a 2-byte array writes 2 and then the bytes, while size 2 with a
        // null array writes only 0.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
