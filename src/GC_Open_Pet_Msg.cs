/*
 * Serializes feedback and an optional byte tail, writing fields in the order Read expects them.
 */
using UnityEngine;
using StaticDataManager;

public class GC_Open_Pet_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Open_Pet_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        optionalSize = reader.readShort();
        // Only a strictly positive length reads bytes, so 0 or a negative value leaves
        // optionalData unassigned by this call.
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        // When the size and array disagree, only a 0 length is written and optionalData is not
        // sent.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
