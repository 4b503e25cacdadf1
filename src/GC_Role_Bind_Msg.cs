/*
 * Serializes feedback as an int and bindPassportId as a long, followed by an optional byte tail,
 * in the same order for reading and writing.
 */
using UnityEngine;
using StaticDataManager;

public class GC_Role_Bind_Msg {
    public int feedback;
    public long bindPassportId;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Role_Bind_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        // bindPassportId uses readLong and writeLong, so both sides must treat it as 64-bit to
        // keep the tail length aligned.
        bindPassportId = reader.readLong();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        writer.writeLong(bindPassportId);
        // For example, optionalSize 4 with a null array writes only a 0 length.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
