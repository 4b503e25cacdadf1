/*
 * Serializes feedback and rewardid as two ints followed by an optional byte tail, reading and
 * writing them in the same order.
 */
using UnityEngine;
using StaticDataManager;

public class GC_Pass_Reward_Msg {
    public int feedback;
    public int rewardid;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Pass_Reward_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        rewardid = reader.readInt();
        optionalSize = reader.readShort();
        // A zero or negative length skips the byte read entirely.
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        writer.writeInt(rewardid);
        // For example, optionalSize 2 with a 2-byte array writes 2 and both bytes, while a null
        // array writes just 0.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
