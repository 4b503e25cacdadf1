/*
 * Decodes and encodes feedback and a list of longs, uidList, written as an int count followed by
 * each value. An optional byte tail comes last. Both methods follow this exact sequence.
 */
using UnityEngine;
using System.Collections.Generic;
using StaticDataManager;

public class GC_Reject_Apply_Msg {
    public int feedback;
    public List<long>uidList = new List<long>();
    public short optionalSize;
    public byte[] optionalData;
    public GC_Reject_Apply_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        int uidListCount = reader.readInt();
        // A count of 3 reads three longs back to back; a count of 0 or below reads none.
        for (int x = 0; x < uidListCount; ++x) {
            // Values are appended, so earlier entries survive if the instance is reused.
            uidList.Add(reader.readLong());
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        int uidListCount = uidList.Count;
        // The count and the loop bound come from the same Count, so [5, 6] writes 2, 5, 6.
        writer.writeInt(uidListCount);
        for (int x = 0; x < uidListCount; ++x) {
            writer.writeLong(uidList[x]);
        }
        // A missing or mismatched tail still writes a 0 length after the last uid.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
