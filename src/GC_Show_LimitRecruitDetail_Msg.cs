/*
 * Decodes and encodes a limited recruit activity reply: feedback, activity id, 64-bit start and
 * end times, two count-prefixed lists of raw 32-bit ints, three count-prefixed lists of nested
 * records, one nested record for the player's own ranking, then the optional byte block. Read and
 * Write walk these in the same sequence, so the position of each list matters. The int lists store
 * their values directly, while each element of the record lists reads or writes its own fields.
 */
using FengBao_StaticData;
using System.Collections.Generic;

public class GC_Show_LimitRecruitDetail_Msg {

    public int feedback /** int 32-bit */;

    public int activityId /** int 32-bit */;

    public long startTime /** int 64-bit */;

    public long endTime /** int 64-bit */;

    /// <summary>
    /// The plain ints follow their count directly, with no per-element structure.
    /// </summary>
    public List<int> rewardScoreIdList = new List<int>();

    public List<int> heroId = new List<int>();

    /// <summary>
    /// 排名奖励
    /// </summary>
    public List<LimitRecruitRankRewardBean> limitRecruitRankRewardList = new List<LimitRecruitRankRewardBean>();

    /// <summary>
    /// 排名列表
    /// </summary>
    public List<LimitRecruitRankBean> limitRecruitRankList = new List<LimitRecruitRankBean>();

    /// <summary>
    /// 积分奖励
    /// </summary>
    public List<LimitRecruitScoreRewardBean> limitRecruitScoreRewardList = new List<LimitRecruitScoreRewardBean>();

    /// <summary>
    /// 我的排名信息
    /// </summary>
    public LimitRecruitMyRankInfoBean limitRecruitMyRankInfoBean = new LimitRecruitMyRankInfoBean();

    public short optionalSize;

    public byte[] optionalData;

    public GC_Show_LimitRecruitDetail_Msg() {

	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
		activityId = reader.readInt();
		startTime = reader.readLong();
		endTime = reader.readLong();
        {
        // Each score id is a single 32-bit read; a count of 3 with three ids takes four ints in
        // total, counting the prefix.
        int rewardScoreIdListSize = reader.readInt();
        for (int i = 0; i < rewardScoreIdListSize; ++i) {
            rewardScoreIdList.Add(reader.readInt());
        }
        }
        {
        // Hero ids use the same count-then-ints layout.
        int heroIdSize = reader.readInt();
        for (int i = 0; i < heroIdSize; ++i) {
            heroId.Add(reader.readInt());
        }
        }
        {
        // Three record lists follow in this order: rank rewards, rank entries, score rewards.
        // Reordering any of them breaks decoding of everything after.
        int limitRecruitRankRewardListSize = reader.readInt();
        for (int i = 0; i< limitRecruitRankRewardListSize; ++i) {
            LimitRecruitRankRewardBean item = new LimitRecruitRankRewardBean();
            item.Read(reader);
            limitRecruitRankRewardList.Add(item);
        }
        }
        {
        int limitRecruitRankListSize = reader.readInt();
        for (int i = 0; i< limitRecruitRankListSize; ++i) {
            LimitRecruitRankBean item = new LimitRecruitRankBean();
            item.Read(reader);
            limitRecruitRankList.Add(item);
        }
        }
        {
        int limitRecruitScoreRewardListSize = reader.readInt();
        for (int i = 0; i< limitRecruitScoreRewardListSize; ++i) {
            LimitRecruitScoreRewardBean item = new LimitRecruitScoreRewardBean();
            item.Read(reader);
            limitRecruitScoreRewardList.Add(item);
        }
        }
        // The own-rank record is read in place without a count prefix, after all the lists.
        limitRecruitMyRankInfoBean.Read(reader);
        optionalSize = reader.readShort();
        
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}

	}

	public void Write(MsgWriter writer) {
		
		writer.writeInt((int)feedback);
		writer.writeInt((int)activityId);
		writer.writeLong((long)startTime);
		writer.writeLong((long)endTime);
        {
        // Counts are taken from the lists at write time, so each prefix matches its entries.
        int rewardScoreIdListSize = rewardScoreIdList.Count;
        writer.writeInt(rewardScoreIdListSize);
        for (int i = 0; i < rewardScoreIdListSize; ++i) {
            // Values are written raw, mirroring the single readInt per element in Read.
            writer.writeInt(rewardScoreIdList[i]);
        }
        }
        {
        int heroIdSize = heroId.Count;
        writer.writeInt(heroIdSize);
        for (int i = 0; i < heroIdSize; ++i) {
            writer.writeInt(heroId[i]);
        }
        }
        {
        int limitRecruitRankRewardListSize = limitRecruitRankRewardList.Count;
        writer.writeInt(limitRecruitRankRewardListSize);
        for (int i = 0; i < limitRecruitRankRewardListSize; ++i) {
            LimitRecruitRankRewardBean item = limitRecruitRankRewardList[i];
            item.Write(writer);
        }
        }
        {
        int limitRecruitRankListSize = limitRecruitRankList.Count;
        writer.writeInt(limitRecruitRankListSize);
        for (int i = 0; i < limitRecruitRankListSize; ++i) {
            LimitRecruitRankBean item = limitRecruitRankList[i];
            item.Write(writer);
        }
        }
        {
        int limitRecruitScoreRewardListSize = limitRecruitScoreRewardList.Count;
        writer.writeInt(limitRecruitScoreRewardListSize);
        for (int i = 0; i < limitRecruitScoreRewardListSize; ++i) {
            LimitRecruitScoreRewardBean item = limitRecruitScoreRewardList[i];
            item.Write(writer);
        }
        }
        // Written between the last list and the optional size, matching its position in Read.
        limitRecruitMyRankInfoBean.Write(writer);
        // A zero size, a null array or a length mismatch writes just 0 and no bytes.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
