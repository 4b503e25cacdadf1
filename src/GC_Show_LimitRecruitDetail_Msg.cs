using FengBao_StaticData;
using System.Collections.Generic;

/// <summary>
/// Limited recruit detail. After the header come two int lists, three bean lists and one nested
/// bean, in a fixed order that Read and Write must share.
/// </summary>
public class GC_Show_LimitRecruitDetail_Msg {

    public int feedback /** int 32-bit */;

    public int activityId /** int 32-bit */;

    public long startTime /** int 64-bit */;

    public long endTime /** int 64-bit */;

    /// <summary>
    /// A plain int list on the wire: an int count, then that many ints with no per-item header.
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
        // Each list carries its own count. For example, 2 ids take 4 bytes of count plus 8 bytes
        // of ints.
        int ____rewardScoreIdListSize = reader.readInt();
        for (int i = 0; i < ____rewardScoreIdListSize; ++i) {
            rewardScoreIdList.Add(reader.readInt());
        }
        }
        {
        // heroId is read right after rewardScoreIdList. Swapping the two would mix up their
        // contents silently.
        int ____heroIdSize = reader.readInt();
        for (int i = 0; i < ____heroIdSize; ++i) {
            heroId.Add(reader.readInt());
        }
        }
        {
        // The bean lists follow in order: rank rewards, rank list, score rewards. Each is appended
        // to, and a count of zero or less reads none.
        int ____limitRecruitRankRewardListSize = reader.readInt();
        for (int i = 0; i< ____limitRecruitRankRewardListSize; ++i) {
            LimitRecruitRankRewardBean ___limitRecruitRankRewardList = new LimitRecruitRankRewardBean();
            ___limitRecruitRankRewardList.Read(reader);
            limitRecruitRankRewardList.Add(___limitRecruitRankRewardList);
        }
        }
        {
        int ____limitRecruitRankListSize = reader.readInt();
        for (int i = 0; i< ____limitRecruitRankListSize; ++i) {
            LimitRecruitRankBean ___limitRecruitRankList = new LimitRecruitRankBean();
            ___limitRecruitRankList.Read(reader);
            limitRecruitRankList.Add(___limitRecruitRankList);
        }
        }
        {
        int ____limitRecruitScoreRewardListSize = reader.readInt();
        for (int i = 0; i< ____limitRecruitScoreRewardListSize; ++i) {
            LimitRecruitScoreRewardBean ___limitRecruitScoreRewardList = new LimitRecruitScoreRewardBean();
            ___limitRecruitScoreRewardList.Read(reader);
            limitRecruitScoreRewardList.Add(___limitRecruitScoreRewardList);
        }
        }
        // The player's rank bean comes after all the lists and is filled in place, since it is
        // preallocated.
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
        // Each prefix comes from Count, so the written counts always match the entries that
        // follow.
        int ____rewardScoreIdListSize = rewardScoreIdList.Count;
        writer.writeInt(____rewardScoreIdListSize);
        for (int i = 0; i < ____rewardScoreIdListSize; ++i) {
            writer.writeInt(rewardScoreIdList[i]);
        }
        }
        {
        int ____heroIdSize = heroId.Count;
        writer.writeInt(____heroIdSize);
        for (int i = 0; i < ____heroIdSize; ++i) {
            writer.writeInt(heroId[i]);
        }
        }
        {
        int ____limitRecruitRankRewardListSize = limitRecruitRankRewardList.Count;
        writer.writeInt(____limitRecruitRankRewardListSize);
        for (int i = 0; i < ____limitRecruitRankRewardListSize; ++i) {
            LimitRecruitRankRewardBean ___limitRecruitRankRewardList = limitRecruitRankRewardList[i];
            ___limitRecruitRankRewardList.Write(writer);
        }
        }
        {
        int ____limitRecruitRankListSize = limitRecruitRankList.Count;
        writer.writeInt(____limitRecruitRankListSize);
        for (int i = 0; i < ____limitRecruitRankListSize; ++i) {
            LimitRecruitRankBean ___limitRecruitRankList = limitRecruitRankList[i];
            ___limitRecruitRankList.Write(writer);
        }
        }
        {
        int ____limitRecruitScoreRewardListSize = limitRecruitScoreRewardList.Count;
        writer.writeInt(____limitRecruitScoreRewardListSize);
        for (int i = 0; i < ____limitRecruitScoreRewardListSize; ++i) {
            LimitRecruitScoreRewardBean ___limitRecruitScoreRewardList = limitRecruitScoreRewardList[i];
            ___limitRecruitScoreRewardList.Write(writer);
        }
        }
        // The nested bean is written after the lists, mirroring Read. Moving it shifts the
        // trailer.
        limitRecruitMyRankInfoBean.Write(writer);
        // The trailer is written only if optionalData is non-null and exactly optionalSize bytes
        // long. Otherwise size 0 is sent.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
