// 挖矿数据
public class MyMineInfo
{
	// 矿区id
	public int mineId;
	
	// 0没有1正在挖矿2已经暂停3已有人挖矿4被掠夺
	public int status;
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public MyMineInfo()
	{
	}
	
	/// <summary>
	/// Reads two ints, then a short length that decides whether any optional bytes are consumed.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.mineId = reader.readInt();
		this.status = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.mineId);
		writer.writeInt(this.status);
		// Writes 0 and skips the array unless its length equals a non-zero optionalSize.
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
