// 英雄信息
public class PassHero
{
	// 英雄战力
	public int fightForce;
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public PassHero()
	{
	}
	
	/// <summary>
	/// Reads the single int and then the optional block; this runs once per entry inside Pass's
	/// hero loop.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.fightForce = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.fightForce);
		// A missing or mismatched array writes 0, keeping Pass's next entry aligned.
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
