/*
 * Decodes and encodes feedback, a long key, a count-prefixed list of RewardData entries and an
 * optional byte tail. Each RewardData entry reads and writes itself, so the tail length is located
 * only after the last entry has been consumed. Read and Write share this order exactly.
 */
using UnityEngine;
using System.Collections.Generic;
using StaticDataManager;

public class GC_Receive_Annex_Msg {
    public int feedback;
    public long key;
    public List<RewardData>rewardDataList = new List<RewardData>();
    public short optionalSize;
    public byte[] optionalData;
    public GC_Receive_Annex_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        key = reader.readLong();
        // The count precedes the entries. For example, 2 means two RewardData records follow
        // before the tail length.
        int rewardDataListCount = reader.readInt();
        for (int x = 0; x < rewardDataListCount; ++x) {
            RewardData rewardDataListTmp = new RewardData();
            rewardDataListTmp.Read(reader);
            // Entries are appended to rewardDataList, so decoding into a reused instance adds to
            // earlier results.
            rewardDataList.Add(rewardDataListTmp);
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        writer.writeLong(key);
        // The written count is the list's size at this moment; an empty list sends 0 and no
        // entries.
        int rewardDataListCount = rewardDataList.Count;
        writer.writeInt(rewardDataListCount);
        for (int x = 0; x < rewardDataListCount; ++x) {
            rewardDataList[x].Write(writer);
        }
        // After the list, a mismatched or absent tail writes a 0 length.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
