// 抽奖信息
public class RecruitHeroInfo
{
	// 0:heroId 1:fragmentId
	public int isFragment;
	
	// 英雄卡则为英雄的水晶Id,否则为英雄的真实id
	public int heroId;
	
	// 若为英雄卡，该Id用于SS确定抽到什么等级的物品，国战模块增加招募确定星级需求，故添加此枚举
	public int count;
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public RecruitHeroInfo()
	{
	}
	
	/// <summary>
	/// Reads three ints and then the optional block. isFragment is kept as a raw int, so Read does
	/// not check it against the two documented values.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.isFragment = reader.readInt();
		this.heroId = reader.readInt();
		this.count = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.isFragment);
		writer.writeInt(this.heroId);
		writer.writeInt(this.count);
		// Emits a zero length unless the array exists and matches optionalSize, so the header
		// always equals the bytes sent.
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
