// 宠物信息Bean
public class Pet
{
	// 宠物Id
	public int petid;
	
	// 宠物战斗值
	public long battlevalue;
	
	// 需要开启该宠物条件的关卡Id1
	public int flagid1;
	
	// 需要开启该宠物条件的关卡Id2
	public int flagid2;
	
	// 需要开启该宠物条件的关卡Id3
	public int flagid3;
	
	// 需要开启该宠物条件的关卡Id4
	public int flagid4;
	
	// 需要开启该宠物条件的关卡Id5
	public int flagid5;
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public Pet()
	{
	}
	
	/// <summary>
	/// Reads an int id, a long value and five int ids, then the optional block. The long in second
	/// position must stay a long on both sides.
	/// </summary>
	public void Read(MsgReader reader)
	{
		this.petid = reader.readInt();
		this.battlevalue = reader.readLong();
		this.flagid1 = reader.readInt();
		this.flagid2 = reader.readInt();
		this.flagid3 = reader.readInt();
		this.flagid4 = reader.readInt();
		this.flagid5 = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	/// <summary>
	/// Mirrors Read field for field, so the five ids keep their numbered order on the wire.
	/// </summary>
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.petid);
		writer.writeLong(this.battlevalue);
		writer.writeInt(this.flagid1);
		writer.writeInt(this.flagid2);
		writer.writeInt(this.flagid3);
		writer.writeInt(this.flagid4);
		writer.writeInt(this.flagid5);
		// For example, optionalSize 2 with a 2-byte array writes 2 and then the bytes; a null
		// array writes only 0.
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
