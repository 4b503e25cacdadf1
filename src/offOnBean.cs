// 日常开关Bean
public class OffOnBean
{
	// ID
	public int offOnId;
	
	// 开关状态
	public int offOnFlag;
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public OffOnBean()
	{
	}
	
	/// <summary>
	/// Reads the id, then the flag as an int, then the optional block; the flag is kept as a raw
	/// int.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.offOnId = reader.readInt();
		this.offOnFlag = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.offOnId);
		writer.writeInt(this.offOnFlag);
		// Emits a zero length whenever optionalSize and the array disagree, so no stray bytes are
		// sent.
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
