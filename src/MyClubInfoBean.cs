// 帮派每日登录时获取到的帮派基础信息
public class MyClubInfoBean
{
	// 帮派ID
	public int id;
	
	// 帮派排名
	public short rank;
	
	// 帮派名字
	public string clubName;
	
	// 帮派旗帜
	public string clubFlag;
	
	// 帮派等级
	public short lv;
	
	// 帮派当前人数
	public short memberNum;
	
	// 帮派帮主姓名
	public string leadName;
	
	// 帮派总贡献值
	public int clubContribute;
	
	// 帮派经验值
	public int clubExp;
	
	// 帮派积分（原帮派战积分）
	public int score;
	
	// 今日贡献值
	public int contributeNum;
	
	// 帮主上次登录时间
	public long leadLastLoginTime;
	
	// 帮派最大人数
	public short maxMemberNum;
	
	// 帮派加入限制
	public ClubLimitJoinBean clubLimitJoinBean = new ClubLimitJoinBean();
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public MyClubInfoBean()
	{
	}
	
	/// <summary>
	/// Consumes the fields in declaration order, mixing short, int, long and UTF reads. The read
	/// type at each step must match the sender's layout, or every field after it is misread.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.id = reader.readInt();
		this.rank = reader.readShort();
		this.clubName = reader.readUTF();
		this.clubFlag = reader.readUTF();
		this.lv = reader.readShort();
		this.memberNum = reader.readShort();
		this.leadName = reader.readUTF();
		this.clubContribute = reader.readInt();
		this.clubExp = reader.readInt();
		this.score = reader.readInt();
		this.contributeNum = reader.readInt();
		this.leadLastLoginTime = reader.readLong();
		this.maxMemberNum = reader.readShort();
		// The nested join-limit bean reads its own part of the stream in place. Its field
		// initializer ensures the object exists before this call.
		this.clubLimitJoinBean.Read(reader);
		this.optionalSize = reader.readShort();
		// A zero or negative length reads no bytes and leaves optionalData unchanged.
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	/// <summary>
	/// Mirrors Read field for field. Moving or retyping one write shifts every later field for the
	/// receiving side.
	/// </summary>
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.id);
		writer.writeShort(this.rank);
		writer.writeUTF(this.clubName);
		writer.writeUTF(this.clubFlag);
		writer.writeShort(this.lv);
		writer.writeShort(this.memberNum);
		writer.writeUTF(this.leadName);
		writer.writeInt(this.clubContribute);
		writer.writeInt(this.clubExp);
		writer.writeInt(this.score);
		writer.writeInt(this.contributeNum);
		writer.writeLong(this.leadLastLoginTime);
		writer.writeShort(this.maxMemberNum);
		this.clubLimitJoinBean.Write(writer);
		// Falls back to a zero length when optionalData is missing or its length differs from
		// optionalSize, so no unannounced bytes follow the header.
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
