/*
 * Decodes and encodes an activity detail reply: feedback, activity id, 64-bit start and end times,
 * current day and a global reward state, then two count-prefixed lists of activity items and
 * global rewards, then the optional byte block. Read and Write process these in one identical
 * order, so any new field must be added at the same spot in both. Each list element reads and
 * writes its own fields through the shared reader or writer.
 */
using FengBao_StaticData;
using System.Collections.Generic;

public class GC_Show_ActivityDetail_Msg {

    public int feedback /** int 32-bit */;

    public int activityId /** int 32-bit */;

    /// <summary>
    /// startTime and endTime are 64-bit values read back to back after activityId.
    /// </summary>
    public long startTime /** int 64-bit */;

    public long endTime /** int 64-bit */;

    public int curDay /** int 32-bit */;

    /// <summary>
    /// 全局奖励领取状态
    /// </summary>
    public int globalRewardState /** int 32-bit */;

    public List<ActivityItemBean> activityItemBeanList = new List<ActivityItemBean>();

    /// <summary>
    /// 全局奖励
    /// </summary>
    public List<RewardData> globalRewardList = new List<RewardData>();

    public short optionalSize;

    public byte[] optionalData;

    public GC_Show_ActivityDetail_Msg() {
	}

    public void Read(MsgReader reader) {
		feedback = reader.readInt();
		activityId = reader.readInt();
		startTime = reader.readLong();
		endTime = reader.readLong();
		curDay = reader.readInt();
		globalRewardState = reader.readInt();
        {
        // The activity item count and its entries come before the global reward list. Swapping the
        // two blocks would misread every later field.
        int activityItemBeanListSize = reader.readInt();
        for (int i = 0; i< activityItemBeanListSize; ++i) {
            ActivityItemBean item = new ActivityItemBean();
            item.Read(reader);
            activityItemBeanList.Add(item);
        }
        }
        {
        // This is the second count-prefixed list. Its entries are appended after whatever the list
        // already holds.
        int globalRewardListSize = reader.readInt();
        for (int i = 0; i< globalRewardListSize; ++i) {
            RewardData item = new RewardData();
            item.Read(reader);
            globalRewardList.Add(item);
        }
        }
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
		writer.writeInt((int)curDay);
		writer.writeInt((int)globalRewardState);
        {
        // The count is taken from the list at write time, so the prefix always matches the entries
        // that follow it.
        int activityItemBeanListSize = activityItemBeanList.Count;
        writer.writeInt(activityItemBeanListSize);
        for (int i = 0; i < activityItemBeanListSize; ++i) {
            ActivityItemBean item = activityItemBeanList[i];
            item.Write(writer);
        }
        }
        {
        int globalRewardListSize = globalRewardList.Count;
        writer.writeInt(globalRewardListSize);
        for (int i = 0; i < globalRewardListSize; ++i) {
            RewardData item = globalRewardList[i];
            item.Write(writer);
        }
        }
        // The optional bytes go out only when optionalSize is nonzero and equals the array length.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}

}
