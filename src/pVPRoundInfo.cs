/*
 * Serializes one combat round: byte, short and long fields for both sides, then an int-counted
 * list of PVPBuffInfo entries, then a short-length optional block. PVPBattleInfo reads one of
 * these per round in its own list, so the exact byte, short and long widths here set where the
 * next round begins in the stream. Write emits the fields in the same sequence Read consumes them.
 */
using System.Collections.Generic;

// 回合信息
public class PVPRoundInfo
{
	// 攻击类型 1普通攻击 2必杀技 3嘲讽 4 被电击
	public byte attackType;
	
	// 回合数
	public short round;
	
	// 我的MP
	public byte mymp;
	
	// 我受到伤害的HP
	public long myDamagehp;
	
	// 我受到治疗的HP
	public long myCurehp;
	
	// 我的MaxHP
	public long mymaxhp;
	
	// 地方MP
	public byte enemymp;
	
	// 地方受到伤害的HP
	public long enemyDamagehp;
	
	// 地方受到治疗的HP
	public long enemyCurehp;
	
	// 敌方MaxHP
	public long enemymaxhp;
	
	// BUFF列表
	public List<PVPBuffInfo> buffList = new List<PVPBuffInfo>();
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public PVPRoundInfo()
	{
	}
	
	public void Read(MsgReader reader)
	{
		this.attackType = reader.readByte();
		// round is a short, not an int; changing the read width here would misalign every
		// following field.
		this.round = reader.readShort();
		this.mymp = reader.readByte();
		this.myDamagehp = reader.readLong();
		this.myCurehp = reader.readLong();
		this.mymaxhp = reader.readLong();
		this.enemymp = reader.readByte();
		this.enemyDamagehp = reader.readLong();
		this.enemyCurehp = reader.readLong();
		this.enemymaxhp = reader.readLong();
		// The buff count frames the nested list; a count of 0 goes straight to the optional
		// length, and 3 reads three PVPBuffInfo records.
		int buffListSize = reader.readInt();
		for (int buffListIndex = 0; buffListIndex < buffListSize; buffListIndex++)
		{
			PVPBuffInfo buff = new PVPBuffInfo();
			buff.Read(reader);
			// Buffs are appended to whatever buffList already holds.
			this.buffList.Add(buff);
		}
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		// Writes fields in the same order and widths as Read, including the single-byte MP values
		// and the short round number.
		writer.writeByte(this.attackType);
		writer.writeShort(this.round);
		writer.writeByte(this.mymp);
		writer.writeLong(this.myDamagehp);
		writer.writeLong(this.myCurehp);
		writer.writeLong(this.mymaxhp);
		writer.writeByte(this.enemymp);
		writer.writeLong(this.enemyDamagehp);
		writer.writeLong(this.enemyCurehp);
		writer.writeLong(this.enemymaxhp);
		int buffListSize = this.buffList.Count;
		writer.writeInt(buffListSize);
		for (int buffListIndex = 0; buffListIndex < buffListSize; buffListIndex++)
		{
			this.buffList[buffListIndex].Write(writer);
		}
		// Emits a zero length unless optionalData is non-null and exactly optionalSize long.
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
