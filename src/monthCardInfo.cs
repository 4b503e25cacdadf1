// 月卡信息Bean
public class MonthCardInfo
{
	// 充值Id
	public int rechargeId;
	
	// 月卡状态
	public int status;
	
	// 剩余天数
	public int leftDays;
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public MonthCardInfo()
	{
	}
	
	/// <summary>
	/// Reads three ints and then the optional block; Write sends them back in the same order.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.rechargeId = reader.readInt();
		this.status = reader.readInt();
		this.leftDays = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.rechargeId);
		writer.writeInt(this.status);
		writer.writeInt(this.leftDays);
		// Sends a zero length unless the array exists and matches optionalSize, keeping the header
		// consistent with the bytes written.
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
