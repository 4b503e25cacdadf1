/*
 * Encodes feedback and then a list of ints as an int count followed by each value. Read decodes
 * the same layout. This message has no optional byte tail.
 */
using UnityEngine;
using System.Collections.Generic;
using StaticDataManager;

public class GC_Modular_Switch_Msg {
    public int feedback;
    public List<int>modular = new List<int>();
    public GC_Modular_Switch_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        // A count of 0 or less reads no values.
        int modularCount = reader.readInt();
        for (int x = 0; x < modularCount; ++x) {
            // Values are appended, so reading into a reused instance keeps the earlier entries.
            modular.Add(reader.readInt());
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        // The count is taken from the list at write time, so [7, 9] goes out as 2, 7, 9.
        int modularCount = modular.Count;
        writer.writeInt(modularCount);
        for (int x = 0; x < modularCount; ++x) {
            writer.writeInt(modular[x]);
        }
    }
}
