/*
 * Carries feedback, a count-prefixed list of RedPointInfo entries and an optional byte tail. Each
 * entry handles its own encoding, and Read and Write process the sections in one shared order.
 */
using UnityEngine;
using System.Collections.Generic;
using StaticDataManager;

public class GC_Red_Point_Msg {
    public int feedback;
    public List<RedPointInfo>redPointsList = new List<RedPointInfo>();
    public short optionalSize;
    public byte[] optionalData;
    public GC_Red_Point_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        int redPointsListCount = reader.readInt();
        // A zero or negative count leaves the list untouched and moves straight on to the tail
        // length.
        for (int x = 0; x < redPointsListCount; ++x) {
            RedPointInfo redPointsListTmp = new RedPointInfo();
            redPointsListTmp.Read(reader);
            // Each decoded entry is a new RedPointInfo appended to the list, which is not cleared
            // first.
            redPointsList.Add(redPointsListTmp);
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        int redPointsListCount = redPointsList.Count;
        // The count comes from the list itself, so the prefix always matches the number of entries
        // written.
        writer.writeInt(redPointsListCount);
        for (int x = 0; x < redPointsListCount; ++x) {
            redPointsList[x].Write(writer);
        }
        // The tail is written only when the array's Length equals a nonzero optionalSize.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
