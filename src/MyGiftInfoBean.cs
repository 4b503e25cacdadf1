// 礼物的信息
public class MyGiftInfoBean
{
	// 赠送礼物的玩家名字
	public string giftRoleName;
	
	// 物品类型
	public int itemType;
	
	// 物品ID
	public int itemId;
	
	// 数量
	public int itemCount;
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public MyGiftInfoBean()
	{
	}
	
	/// <summary>
	/// Reads the sender's name as a UTF string, then three ints, then the optional block, in the
	/// same order that Write uses.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.giftRoleName = reader.readUTF();
		this.itemType = reader.readInt();
		this.itemId = reader.readInt();
		this.itemCount = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeUTF(this.giftRoleName);
		writer.writeInt(this.itemType);
		writer.writeInt(this.itemId);
		writer.writeInt(this.itemCount);
		// A zero length is emitted unless the array exists and is exactly optionalSize long. For
		// example, size 3 with a 3-byte array writes 3 and then the bytes.
		if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(this.optionalSize);
			writer.writeBytes(this.optionalData);
		}
	}
}
