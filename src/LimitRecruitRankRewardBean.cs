/*
 * Serializes one rank-range reward entry to and from the message stream. Read fills minRank,
 * maxRank, the reward list and the optional block in a fixed order, and Write emits the same
 * sequence, so any change to one method must be matched in the other. The reward list is framed by
 * an int count followed by that many RewardData records, each parsed by RewardData itself.
 */
using System.Collections.Generic;

// 限时招募排行奖励
public class LimitRecruitRankRewardBean
{
	// 名次下限
	public int minRank;
	
	// 名次上限
	public int maxRank;
	
	// 奖励物品列表
	public List<RewardData> rewardList = new List<RewardData>();
	
	// 额外索引数据长度
	public short optionalSize;
	
	// 额外索引数据
	public byte[] optionalData;
	
	public LimitRecruitRankRewardBean()
	{
	}
	
	public void Read(MsgReader reader)
	{
		this.minRank = reader.readInt();
		this.maxRank = reader.readInt();
		// The count comes first so the loop knows how many RewardData records to consume; for
		// example, 3 reads three records back to back, and 0 skips straight to the optional
		// length.
		int rewardListSize = reader.readInt();
		for (int rewardListIndex = 0; rewardListIndex < rewardListSize; rewardListIndex++)
		{
			RewardData reward = new RewardData();
			reward.Read(reader);
			// Entries are appended to whatever rewardList already holds, because the list is never
			// cleared here.
			this.rewardList.Add(reward);
		}
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes((int)this.optionalSize);
		}
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.minRank);
		writer.writeInt(this.maxRank);
		int rewardListSize = this.rewardList.Count;
		writer.writeInt(rewardListSize);
		for (int rewardListIndex = 0; rewardListIndex < rewardListSize; rewardListIndex++)
		{
			this.rewardList[rewardListIndex].Write(writer);
		}
		// The length written is 0 whenever optionalSize is 0, the array is null, or the two
		// lengths disagree. For example, optionalSize 4 with a 3-byte array writes 0 and no bytes,
		// so the header always matches what follows.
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
