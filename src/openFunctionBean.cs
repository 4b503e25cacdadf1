// 功能Bean
public class OpenFunctionBean
{
	// 已开启的功能Id
	public int openFunctionId;
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public OpenFunctionBean()
	{
	}
	
	/// <summary>
	/// Reads the single int id, then a short length; only a positive length consumes optional
	/// bytes.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.openFunctionId = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.openFunctionId);
		// Writes 0 and no data unless the array exists and matches optionalSize.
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
