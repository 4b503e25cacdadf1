/*
 * Decodes and encodes a message of four ints (feedback, chargeFeeCount, robCount, robCostTime).
 * These are followed by a count-prefixed list of ChargeFeeRewardBean entries and an optional byte
 * tail. Each entry encodes itself, and both methods share one field order. The list's own count is
 * separate from chargeFeeCount and is taken from the data itself.
 */
using UnityEngine;
using System.Collections.Generic;
using StaticDataManager;

public class GC_Rob_ChargeFee_Msg {
    public int feedback;
    public int chargeFeeCount;
    public int robCount;
    public int robCostTime;
    public List<ChargeFeeRewardBean>chargeFeeRewardList = new List<ChargeFeeRewardBean>();
    public short optionalSize;
    public byte[] optionalData;
    public GC_Rob_ChargeFee_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        chargeFeeCount = reader.readInt();
        robCount = reader.readInt();
        robCostTime = reader.readInt();
        // This count governs the loop. For example, 2 means two ChargeFeeRewardBean records follow
        // before the tail length, regardless of chargeFeeCount.
        int chargeFeeRewardListCount = reader.readInt();
        for (int x = 0; x < chargeFeeRewardListCount; ++x) {
            ChargeFeeRewardBean chargeFeeRewardListTmp = new ChargeFeeRewardBean();
            chargeFeeRewardListTmp.Read(reader);
            // Entries are appended, so a reused instance keeps earlier records.
            chargeFeeRewardList.Add(chargeFeeRewardListTmp);
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        writer.writeInt(chargeFeeCount);
        writer.writeInt(robCount);
        writer.writeInt(robCostTime);
        // The written count is the list's current size, keeping prefix and payload in agreement.
        int chargeFeeRewardListCount = chargeFeeRewardList.Count;
        writer.writeInt(chargeFeeRewardListCount);
        for (int x = 0; x < chargeFeeRewardListCount; ++x) {
            chargeFeeRewardList[x].Write(writer);
        }
        // After the list, a missing or mismatched tail becomes a 0 length.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
