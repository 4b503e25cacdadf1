// 抽奖广播消息
public class LotteryBroadCastInfo
{
	// 消息ID
	public int msgId;
	
	// 角色名称
	public string roleName;
	
	// 播报时间
	public long msgTime;
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public LotteryBroadCastInfo()
	{
	}
	
	/// <summary>
	/// Reads the message id, the name string and the long time value, then the optional block;
	/// Write uses the same order.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.msgId = reader.readInt();
		this.roleName = reader.readUTF();
		this.msgTime = reader.readLong();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.msgId);
		writer.writeUTF(this.roleName);
		writer.writeLong(this.msgTime);
		// Only a non-null array whose length equals optionalSize is sent; any mismatch is written
		// as a zero length with no bytes.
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
