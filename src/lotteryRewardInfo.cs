// 抽奖信息
public class LotteryRewardInfo
{
	// 物品类型
	public int itemType;
	
	// 物品Id
	public int itemId;
	
	// 物品数量
	public int itemCount;
	
	// 消息是否广播，大于0时为广播
	public int isMessage;
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public LotteryRewardInfo()
	{
	}
	
	/// <summary>
	/// Reads four ints in declaration order, then the optional block. isMessage is read as a plain
	/// int, so any value the sender uses is preserved.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.itemType = reader.readInt();
		this.itemId = reader.readInt();
		this.itemCount = reader.readInt();
		this.isMessage = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.itemType);
		writer.writeInt(this.itemId);
		writer.writeInt(this.itemCount);
		writer.writeInt(this.isMessage);
		// Emits a zero length unless optionalData exists and its length equals optionalSize, so
		// the header never announces bytes that are not written.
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
