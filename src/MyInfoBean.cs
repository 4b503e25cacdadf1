// 与自己相关的帮派信息。例如自己目前的职位、自己总的贡献值、以及自己目前拥有的贡献值。
public class MyInfoBean
{
	// 职位
	public short title;
	
	// 自己总的贡献值
	public int totalContribute;
	
	// 自己目前拥有的贡献值
	public int curContribute;
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public MyInfoBean()
	{
	}
	
	/// <summary>
	/// Reads a short followed by two ints and then the optional block. The short read must stay
	/// paired with the short write of title, or the following ints shift.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.title = reader.readShort();
		this.totalContribute = reader.readInt();
		this.curContribute = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeShort(this.title);
		writer.writeInt(this.totalContribute);
		writer.writeInt(this.curContribute);
		// Writes 0 and no data when optionalSize is 0, the array is null, or its length disagrees.
		// This keeps the header equal to the byte count.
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
