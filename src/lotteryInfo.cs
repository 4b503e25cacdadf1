// 抽奖信息
public class LotteryInfo
{
	// 抽奖ID
	public int id;
	
	// 可免费抽奖次数
	public int leftTimes;
	
	// 公共免费抽奖下一次可用的时间
	public long freeCdTime;
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public LotteryInfo()
	{
	}
	
	/// <summary>
	/// Reads two ints and a long, then a short length that controls whether any optional bytes
	/// follow.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.id = reader.readInt();
		this.leftTimes = reader.readInt();
		this.freeCdTime = reader.readLong();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.id);
		writer.writeInt(this.leftTimes);
		writer.writeLong(this.freeCdTime);
		// For example, optionalSize 5 with a 5-byte array writes 5 and then the bytes; a null
		// array writes just a zero length.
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
