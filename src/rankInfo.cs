// 排行信息
public class RankInfo
{
	// 玩家key
	public long roleKey;
	
	// 玩家名字
	public string name;
	
	// 形象
	public int image;
	
	// 等级
	public int lv;
	
	// vip
	public int vip;
	
	// 星级
	public int star;
	
	// 战力
	public long fightPower;
	
	// 排名
	public int rank;
	
	// 帮派旗帜
	public string clubFlag;
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public RankInfo()
	{
	}
	
	/// <summary>
	/// Reads a long key, the name string, four ints, a long, an int and the flag string, then the
	/// optional block. The two strings sit at fixed positions in this sequence.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.roleKey = reader.readLong();
		this.name = reader.readUTF();
		this.image = reader.readInt();
		this.lv = reader.readInt();
		this.vip = reader.readInt();
		this.star = reader.readInt();
		this.fightPower = reader.readLong();
		this.rank = reader.readInt();
		this.clubFlag = reader.readUTF();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	/// <summary>
	/// Mirrors Read exactly, so the order here is the layout the receiver expects.
	/// </summary>
	public void Write(MsgWriter writer)
	{
		writer.writeLong(this.roleKey);
		writer.writeUTF(this.name);
		writer.writeInt(this.image);
		writer.writeInt(this.lv);
		writer.writeInt(this.vip);
		writer.writeInt(this.star);
		writer.writeLong(this.fightPower);
		writer.writeInt(this.rank);
		writer.writeUTF(this.clubFlag);
		// Only a non-null array whose length equals optionalSize is written. Otherwise a zero
		// length goes out with no bytes, for example for optionalSize 3 and a 5-byte array.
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
