// 自己挖矿日志
public class MineLogData
{
	// 战报id
	public long videoId;
	
	// 被挖的uid
	public long handelUid;
	
	// 被挖的名字
	public string handelName;
	
	// 事件名
	public string eventName;
	
	// 类型 2挖矿 3掠夺
	public int type;
	
	// 状态
	public int status;
	
	// 战报结果：0失败 1胜利
	public int result;
	
	// 矿区Id
	public int mineId;
	
	// 收益 
	public int income;
	
	// 掠夺资源
	public int loot;
	
	// 占有时间，单位秒
	public int ownTime;
	
	// 创建时间
	public int createTime;
	
	/// <summary>
	/// Read and written as an int directly after createTime.
	/// </summary>
	public int oneHour;
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public MineLogData()
	{
	}
	
	/// <summary>
	/// Reads two longs, two UTF strings and nine ints in declaration order, then the optional
	/// block. oneHour is the last fixed field before the length.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.videoId = reader.readLong();
		this.handelUid = reader.readLong();
		this.handelName = reader.readUTF();
		this.eventName = reader.readUTF();
		this.type = reader.readInt();
		this.status = reader.readInt();
		this.result = reader.readInt();
		this.mineId = reader.readInt();
		this.income = reader.readInt();
		this.loot = reader.readInt();
		this.ownTime = reader.readInt();
		this.createTime = reader.readInt();
		this.oneHour = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	/// <summary>
	/// Mirrors Read exactly, so the field order here is the wire layout both ends must share.
	/// </summary>
	public void Write(MsgWriter writer)
	{
		writer.writeLong(this.videoId);
		writer.writeLong(this.handelUid);
		writer.writeUTF(this.handelName);
		writer.writeUTF(this.eventName);
		writer.writeInt(this.type);
		writer.writeInt(this.status);
		writer.writeInt(this.result);
		writer.writeInt(this.mineId);
		writer.writeInt(this.income);
		writer.writeInt(this.loot);
		writer.writeInt(this.ownTime);
		writer.writeInt(this.createTime);
		writer.writeInt(this.oneHour);
		// For example, optionalSize 8 with an 8-byte array writes 8 and then the bytes. A null
		// array or a length other than 8 writes 0 instead.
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
