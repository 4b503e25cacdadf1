// 矿区信息
public class MineData
{
	// 玩家id
	public long uid;
	
	// 战力
	public long fightPower;
	
	// 玩家名字
	public string name;
	
	// 矿区id
	public int mineId;
	
	// 矿主等级
	public int level;
	
	// viplvl
	public int viplvl;
	
	// 帮助的英雄数 0,1,2,3
	public int helped;
	
	// 占有时间 秒
	public int time;
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public MineData()
	{
	}
	
	/// <summary>
	/// Reads two longs, the name string and five ints, then the optional block. Swapping any read
	/// width, such as uid as int, would shift every later field.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.uid = reader.readLong();
		this.fightPower = reader.readLong();
		this.name = reader.readUTF();
		this.mineId = reader.readInt();
		this.level = reader.readInt();
		this.viplvl = reader.readInt();
		this.helped = reader.readInt();
		this.time = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeLong(this.uid);
		writer.writeLong(this.fightPower);
		writer.writeUTF(this.name);
		writer.writeInt(this.mineId);
		writer.writeInt(this.level);
		writer.writeInt(this.viplvl);
		writer.writeInt(this.helped);
		writer.writeInt(this.time);
		// Writes optionalSize and the array only when both are present and agree; otherwise it
		// writes a single zero length.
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
