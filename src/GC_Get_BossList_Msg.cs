/// <summary>
/// Carries a boss status snapshot: ints, longs, a UTF string, a nested BossRole and the optional
/// block. The order on the wire differs from the field declarations, since buffrole comes after
/// rolebuffid and getbuffsurplustime rather than after statusexplain. Read and Write follow the
/// same wire order, so any change must be made in both.
/// </summary>
public class GC_Get_BossList_Msg{
	public int feedback;
	public int msgtype;
	public long key;
	public int status;
	public int code;
	public long maxhp;
	public long hp;
	public long hurt;
	public int ranking;
	public int surplustimes;
	public int vipbuytimes;
	public string statusexplain;
	public BossRole buffrole;
	public int rolebuffid;
	public long getbuffsurplustime;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Get_BossList_Msg(){
		// Created here so Read can fill buffrole in place at the end of the fixed fields.
		buffrole = new BossRole();
	}
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		msgtype = reader.readInt();
		key = reader.readLong();
		status = reader.readInt();
		code = reader.readInt();
		maxhp = reader.readLong();
		hp = reader.readLong();
		hurt = reader.readLong();
		ranking = reader.readInt();
		surplustimes = reader.readInt();
		vipbuytimes = reader.readInt();
		// The string sits between vipbuytimes and rolebuffid; its length is handled by readUTF
		// itself.
		statusexplain = reader.readUTF();
		rolebuffid = reader.readInt();
		getbuffsurplustime = reader.readLong();
		// buffrole is read after getbuffsurplustime even though it is declared before rolebuffid.
		buffrole.Read(reader);
		optionalSize = reader.readShort();
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		writer.writeInt(this.msgtype);
		writer.writeLong(this.key);
		writer.writeInt(this.status);
		writer.writeInt(this.code);
		writer.writeLong(this.maxhp);
		writer.writeLong(this.hp);
		writer.writeLong(this.hurt);
		writer.writeInt(this.ranking);
		writer.writeInt(this.surplustimes);
		writer.writeInt(this.vipbuytimes);
		writer.writeUTF(this.statusexplain);
		writer.writeInt(this.rolebuffid);
		writer.writeLong(this.getbuffsurplustime);
		// Written last among the fixed fields, matching Read.
		buffrole.Write(writer);
		if(this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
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
