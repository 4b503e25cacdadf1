/*
 * Round-trips three ints (feedback, critCount, lvUp) and an optional byte tail. Both methods use
 * one fixed order.
 */
using UnityEngine;
using StaticDataManager;

public class GC_QuickStreng_Equip_Msg {
    public int feedback;
    public int critCount;
    public int lvUp;
    public short optionalSize;
    public byte[] optionalData;
    public GC_QuickStreng_Equip_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        critCount = reader.readInt();
        lvUp = reader.readInt();
        optionalSize = reader.readShort();
        // Zero or negative means no tail bytes follow. For example, a length of 3 reads three
        // bytes.
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        writer.writeInt(critCount);
        writer.writeInt(lvUp);
        // The tail goes out only when optionalSize is nonzero and equals optionalData.Length; any
        // other combination writes a 0 length.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
