/*
 * Carries a club-boss attempt result of three ints, two longs and a count-prefixed RewardData
 * list, followed by the optional trailer. Read and Write share one field order, and every width
 * must match: longs for bossLastHP and hurt, ints elsewhere.
 */
using UnityEngine;
using System.Collections.Generic;


public class GC_CLUBBOSS_DARE_Msg
{
	public int feedback;
	
	public int bossId;
	
	public int canDareNum;
	
	public long bossLastHP;
	
	public long hurt;
	
	public List<RewardData> rewardList = new List<RewardData>();
	
	public short optionalSize;
	public byte[] optionalData ;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		bossId = reader.readInt();
		canDareNum = reader.readInt();
		bossLastHP = reader.readLong();
		hurt = reader.readLong();
		{
			// The list is read as a count and then that many RewardData records. A count of zero
			// or less leaves the list unchanged, and existing entries are not cleared.
			int size = reader.readInt();
			for (int i = 0; i < size; i++)
			{
				RewardData obj = new RewardData();
				obj.Read(reader);
				rewardList.Add(obj);
			}
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
		
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(bossId);
		writer.writeInt(canDareNum);
		writer.writeLong(bossLastHP);
		writer.writeLong(hurt);
		{
			// The count is taken from the list itself, so, for example, three rewards write an int
			// 3 followed by three encoded records.
			int size = rewardList.Count;
			writer.writeInt(size);
			for (int i = 0; i < size; i++)
			{
				rewardList[i].Write(writer);
			}
		}
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize )
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}

	}
}
