/*
 * Decodes and encodes one message made of three ints (feedback, mineId, time) and then an optional
 * byte tail. Write emits the fields in exactly the order Read consumes them, so a written message
 * reads back into the same fields.
 */
using UnityEngine;
using StaticDataManager;

public class GC_Mine_SetTime_Msg {
    public int feedback;
    public int mineId;
    public int time;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Mine_SetTime_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        mineId = reader.readInt();
        time = reader.readInt();
        optionalSize = reader.readShort();
        // The tail is a signed short length followed by that many bytes. A length of zero or below
        // reads no bytes and leaves optionalData unchanged.
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        writer.writeInt(mineId);
        writer.writeInt(time);
        // Any mismatch sends an empty tail. For example, optionalSize 4 with a 3-byte array writes
        // a length of 0 and no bytes.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
