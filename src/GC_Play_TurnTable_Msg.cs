/*
 * Decodes and encodes a message with four ints and one long. These are followed by three
 * count-prefixed lists, two of TurnTableRewardData and one of RewardItemData, and then an optional
 * byte tail. Every list element encodes itself, and the two methods share one field order. As a
 * result, a change to a nested type's layout shifts everything after it in this message.
 */
using UnityEngine;
using System.Collections.Generic;
using StaticDataManager;

public class GC_Play_TurnTable_Msg {
    public int feedback;
    public int trurnTableScore;
    /// <summary>
    /// freeTime is the only long here and uses readLong and writeLong. Changing its type on one
    /// side alone would misalign every later field.
    /// </summary>
    public long freeTime;
    public int poolDiamond;
    public int remainFreeTime;
    /// <summary>
    /// personRecordList and serverRecordList share the element type but are separate sections, each
    /// with its own count, in this fixed order.
    /// </summary>
    public List<TurnTableRewardData>personRecordList = new List<TurnTableRewardData>();
    public List<TurnTableRewardData>serverRecordList = new List<TurnTableRewardData>();
    public List<RewardItemData>rewardItemDataList = new List<RewardItemData>();
    public short optionalSize;
    public byte[] optionalData;
    public GC_Play_TurnTable_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        trurnTableScore = reader.readInt();
        freeTime = reader.readLong();
        poolDiamond = reader.readInt();
        remainFreeTime = reader.readInt();
        // With a count of 0, the loop is skipped, and the next int read is serverRecordList's
        // count.
        int personRecordListCount = reader.readInt();
        for (int x = 0; x < personRecordListCount; ++x) {
            TurnTableRewardData personRecordListTmp = new TurnTableRewardData();
            personRecordListTmp.Read(reader);
            personRecordList.Add(personRecordListTmp);
        }
        int serverRecordListCount = reader.readInt();
        for (int x = 0; x < serverRecordListCount; ++x) {
            TurnTableRewardData serverRecordListTmp = new TurnTableRewardData();
            serverRecordListTmp.Read(reader);
            // Each element is a new TurnTableRewardData, appended to the existing list rather than
            // replacing it.
            serverRecordList.Add(serverRecordListTmp);
        }
        // rewardItemDataList is the last list, so the tail length comes only after all its
        // entries.
        int rewardItemDataListCount = reader.readInt();
        for (int x = 0; x < rewardItemDataListCount; ++x) {
            RewardItemData rewardItemDataListTmp = new RewardItemData();
            rewardItemDataListTmp.Read(reader);
            rewardItemDataList.Add(rewardItemDataListTmp);
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        writer.writeInt(trurnTableScore);
        writer.writeLong(freeTime);
        writer.writeInt(poolDiamond);
        writer.writeInt(remainFreeTime);
        // Each count is read from the list immediately before its elements are written, so prefix
        // and payload always agree.
        int personRecordListCount = personRecordList.Count;
        writer.writeInt(personRecordListCount);
        for (int x = 0; x < personRecordListCount; ++x) {
            personRecordList[x].Write(writer);
        }
        int serverRecordListCount = serverRecordList.Count;
        writer.writeInt(serverRecordListCount);
        for (int x = 0; x < serverRecordListCount; ++x) {
            serverRecordList[x].Write(writer);
        }
        int rewardItemDataListCount = rewardItemDataList.Count;
        writer.writeInt(rewardItemDataListCount);
        for (int x = 0; x < rewardItemDataListCount; ++x) {
            rewardItemDataList[x].Write(writer);
        }
        // A missing or mismatched tail becomes a 0 length after the last list.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
