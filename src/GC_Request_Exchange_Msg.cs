/*
 * Round-trips three ints (feedback, activityId, exchangeId) plus an optional byte tail. Read and
 * Write use the same field order.
 */
using UnityEngine;
using StaticDataManager;

public class GC_Request_Exchange_Msg {
    public int feedback;
    public int activityId;
    public int exchangeId;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Request_Exchange_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        // activityId and exchangeId are adjacent ints. Reversing them on one side would swap their
        // values without any error.
        activityId = reader.readInt();
        exchangeId = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        writer.writeInt(activityId);
        writer.writeInt(exchangeId);
        // The tail is sent only when optionalSize is nonzero and equals optionalData.Length.
        // Otherwise a 0 length ends the message.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
