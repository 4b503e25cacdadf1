/*
 * Carries feedback, a count-prefixed list of OffOnBean records and an optional byte tail. It
 * decodes and encodes them in one shared order. Each record handles its own encoding through its
 * Read and Write.
 */
using UnityEngine;
using System.Collections.Generic;
using StaticDataManager;

public class GC_Offon_Msg {
    public int feedback;
    public List<OffOnBean>offOnDataList = new List<OffOnBean>();
    public short optionalSize;
    public byte[] optionalData;
    public GC_Offon_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        int offOnDataListCount = reader.readInt();
        // With a count of 3, three OffOnBean records are decoded back to back, and the short tail
        // length follows the third one.
        for (int x = 0; x < offOnDataListCount; ++x) {
            OffOnBean offOnDataTmp = new OffOnBean();
            offOnDataTmp.Read(reader);
            // New records are appended to offOnDataList without clearing it first.
            offOnDataList.Add(offOnDataTmp);
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        // An empty list writes a count of 0 and no records, which Read turns back into an empty
        // list.
        int offOnDataListCount = offOnDataList.Count;
        writer.writeInt(offOnDataListCount);
        for (int x = 0; x < offOnDataListCount; ++x) {
            offOnDataList[x].Write(writer);
        }
        // A mismatched or missing optionalData still writes a 0 length, so the reader always finds
        // a tail length after the list.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
