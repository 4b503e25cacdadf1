// 饰品信息
public class OrnamentsInfo
{
	// 饰品唯一key
	public long key;
	
	// 饰品ID
	public int itemId;
	
	// 饰品等级
	public int lv;
	
	// 精炼等级
	public int refinelv;
	
	// 饰品当前经验
	public int exp;
	
	// 英雄的key，heroKey = 0 这个饰品就是无主的。
	public long heroKey;
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public OrnamentsInfo()
	{
	}
	
	/// <summary>
	/// Reads a long, four ints and another long, then the optional block. heroKey is read as a
	/// long, so a zero from the sender arrives as zero.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.key = reader.readLong();
		this.itemId = reader.readInt();
		this.lv = reader.readInt();
		this.refinelv = reader.readInt();
		this.exp = reader.readInt();
		this.heroKey = reader.readLong();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	/// <summary>
	/// Writes fields in the same order as Read. The two long fields bracket the ints, and
	/// reordering them breaks the layout for the receiver.
	/// </summary>
	public void Write(MsgWriter writer)
	{
		writer.writeLong(this.key);
		writer.writeInt(this.itemId);
		writer.writeInt(this.lv);
		writer.writeInt(this.refinelv);
		writer.writeInt(this.exp);
		writer.writeLong(this.heroKey);
		// Only a non-null array whose length equals optionalSize is written; otherwise the header
		// is 0 with no bytes.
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
