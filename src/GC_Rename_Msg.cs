/*
 * Reads and writes feedback, a name string and an optional byte tail, in matching order.
 */
using UnityEngine;
using StaticDataManager;

public class GC_Rename_Msg {
    public int feedback;
    public string name;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Rename_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        // The string's framing is whatever MsgReader uses for readUTF; the tail length follows
        // immediately after it.
        name = reader.readUTF();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        writer.writeUTF(name);
        // For example, an optionalSize of 3 with a 3-byte array writes 3 and those bytes, while
        // any mismatch writes 0.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
