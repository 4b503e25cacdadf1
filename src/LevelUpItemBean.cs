/// <summary>
/// An item entry of three ints, type, itemId and itemCount, plus the optional byte trailer. Read
/// and Write use the same order.
/// </summary>
public class LevelUpItemBean
{
	public int type;	//类型 1 主角 2 英雄 3 主角技能 4英雄技能 5突破 6 装备 7 钻石洗钻
	
	public int itemId;	//物品id 类型 8 9：0 重置1 免金重置 10 免卷轴重置 12点金手
	
	public int itemCount;	//物品产生数量
	
	
	public short optionalSize;
	public byte[] optionalData;
	
	public LevelUpItemBean()
	{}
	
	/// <summary>
	/// The reader takes three ints and the trailer length; bytes follow only when that length is
	/// positive.
	/// </summary>
	public void Read(MsgReader reader)
	{
		type = reader.readInt();
		itemId = reader.readInt();
		itemCount = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(type);
		writer.writeInt(itemId);
		writer.writeInt(itemCount);
		// The stored bytes are written only if their count matches optionalSize.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
