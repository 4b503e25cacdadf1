/*
 * Carries feedback, a long uid and an optional byte tail, serialized in one fixed order.
 */
using UnityEngine;
using StaticDataManager;

public class GC_Replace_Lead_Msg {
    public int feedback;
    public long uid;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Replace_Lead_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        // uid is read and written as a long. Changing it to an int on only one side would shift
        // the tail length.
        uid = reader.readLong();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        writer.writeLong(uid);
        // When size and data disagree, only a 0 length is written, so the reader finds no tail
        // bytes.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
