/*
 * Carries one int, feedback, and an optional length-prefixed byte tail. Read and Write handle them
 * in the same order, so the two sides stay compatible.
 */
using UnityEngine;
using StaticDataManager;

public class GC_Modify_Club_Affiche_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Modify_Club_Affiche_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        optionalSize = reader.readShort();
        // Only a positive length triggers readBytes. With 0 or a negative value the tail is
        // skipped, and optionalData keeps whatever it held before.
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        // A null array, a zero size, or an array whose Length differs from optionalSize all
        // collapse to a 0 length with no bytes.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
