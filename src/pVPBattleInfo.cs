/*
 * Serializes one battle record: three single bytes, an int-counted list of PVPRoundInfo rounds,
 * and an optional byte block. Each round in turn carries its own int-counted PVPBuffInfo list, so
 * reading a battle descends battle to round to buff. Every level ends with its own short-length
 * optional block. Read and Write traverse this nesting in the same order.
 */
using System.Collections.Generic;

// 战报回合信息
public class PVPBattleInfo
{
	// 是否获胜
	public byte win;
	
	// 我方英雄Index 用户显示头像使用 
	public byte heroIndex;
	
	// 敌方英雄Index 用户显示头像使用 
	public byte enemyHeroIndex;
	
	// 每回合战斗数据
	public List<PVPRoundInfo> roundInfoList = new List<PVPRoundInfo>();
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public PVPBattleInfo()
	{
	}
	
	public void Read(MsgReader reader)
	{
		this.win = reader.readByte();
		this.heroIndex = reader.readByte();
		this.enemyHeroIndex = reader.readByte();
		// A count of 2 makes the loop read two full rounds, each including its buffs and its own
		// optional block, before this bean's optional length is read.
		int roundInfoListSize = reader.readInt();
		for (int roundInfoListIndex = 0; roundInfoListIndex < roundInfoListSize; roundInfoListIndex++)
		{
			PVPRoundInfo roundInfo = new PVPRoundInfo();
			roundInfo.Read(reader);
			// Rounds are appended to whatever roundInfoList already holds.
			this.roundInfoList.Add(roundInfo);
		}
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeByte(this.win);
		writer.writeByte(this.heroIndex);
		writer.writeByte(this.enemyHeroIndex);
		int roundInfoListSize = this.roundInfoList.Count;
		writer.writeInt(roundInfoListSize);
		for (int roundInfoListIndex = 0; roundInfoListIndex < roundInfoListSize; roundInfoListIndex++)
		{
			this.roundInfoList[roundInfoListIndex].Write(writer);
		}
		// Writes a zero length when optionalSize is 0, the array is null, or the lengths differ.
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
