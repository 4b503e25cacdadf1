// 关卡星级
public class PassStar
{
	// 星级
	public int starcount;
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public PassStar()
	{
	}
	
	/// <summary>
	/// Reads the single int, then a short length; zero or negative lengths consume no bytes.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.starcount = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.starcount);
		// Writes the array only when it is non-null and exactly optionalSize long.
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
