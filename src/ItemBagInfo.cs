/// <summary>
/// A bag item record, key as a long and itemId, count and statusType as ints, then the optional
/// byte trailer, read and written in the same order.
/// </summary>
public class ItemBagInfo
{
	public long key;	//道具key
	
	public int itemId;	//道具id
	
	public int count;	//道具数量
	
	public int statusType;	//状态 0使用/碎片 1未开启2锁定3升星 4进阶
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public ItemBagInfo()
	{}
	
	/// <summary>
	/// The long key is read first, then the three ints; Write keeps this order.
	/// </summary>
	public void Read(MsgReader reader)
	{
		key = reader.readLong();
		itemId = reader.readInt();
		count = reader.readInt();
		statusType = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeLong(key);
		writer.writeInt(itemId);
		writer.writeInt(count);
		writer.writeInt(statusType);
		// Null data or a length mismatch sends just a zero length.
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
