// BUFF信息
public class PVPBuffInfo
{
	// BUFF类型 0.死亡  1.添加
	public byte type;
	
	// 是否是我方（1.我方  0.敌方）
	public byte isMe;
	
	// 被攻击的英雄Index（也是获取BUFF的英雄）
	public byte heroIndex;
	
	// BUFFID
	public int buffId;
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public PVPBuffInfo()
	{
	}
	
	/// <summary>
	/// Reads three bytes and an int, then the optional block. This layout is consumed once per buff
	/// inside each round's buff loop.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.type = reader.readByte();
		this.isMe = reader.readByte();
		this.heroIndex = reader.readByte();
		this.buffId = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeByte(this.type);
		writer.writeByte(this.isMe);
		writer.writeByte(this.heroIndex);
		writer.writeInt(this.buffId);
		// A mismatched or missing array is written as length 0, so the round reading its next buff
		// stays aligned.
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
