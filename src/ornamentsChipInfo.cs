// 饰品碎片信息
public class OrnamentsChipInfo
{
	// 碎片key
	public long key;
	
	// 饰品code
	public int code;
	
	// 数量
	public int count;
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public OrnamentsChipInfo()
	{
	}
	
	/// <summary>
	/// Reads the long key first, then two ints, then the optional block. Write follows the same
	/// order.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.key = reader.readLong();
		this.code = reader.readInt();
		this.count = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeLong(this.key);
		writer.writeInt(this.code);
		writer.writeInt(this.count);
		// For example, optionalSize 4 with a 4-byte array writes 4 and then the bytes; any other
		// combination writes 0.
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
