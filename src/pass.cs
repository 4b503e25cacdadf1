/*
 * Serializes a stage record: two ints, an int-counted list of PassHero entries, and an optional
 * byte block. Read consumes the count and then calls PassHero.Read once per entry. Write sends the
 * live list size followed by each hero's own encoding, so the count and entries always agree. Each
 * PassHero carries its own optional block after its int.
 */
using System.Collections.Generic;

// 关卡信息
public class Pass
{
	// 关卡编号
	public int pass;
	
	// 关卡大战力
	public int passRole;
	
	// 关卡中的英雄信息
	public List<PassHero> passHeroList = new List<PassHero>();
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public Pass()
	{
	}
	
	public void Read(MsgReader reader)
	{
		this.pass = reader.readInt();
		this.passRole = reader.readInt();
		// For example, a count of 3 reads three PassHero records, each an int plus its optional
		// block.
		int passHeroListSize = reader.readInt();
		for (int passHeroListIndex = 0; passHeroListIndex < passHeroListSize; passHeroListIndex++)
		{
			PassHero passHero = new PassHero();
			passHero.Read(reader);
			// Heroes are appended to whatever passHeroList already holds.
			this.passHeroList.Add(passHero);
		}
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.pass);
		writer.writeInt(this.passRole);
		int passHeroListSize = this.passHeroList.Count;
		writer.writeInt(passHeroListSize);
		for (int passHeroListIndex = 0; passHeroListIndex < passHeroListSize; passHeroListIndex++)
		{
			this.passHeroList[passHeroListIndex].Write(writer);
		}
		// Writes 0 unless the array exists and its length equals optionalSize.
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
