/*
 * Carries feedback and two strings, clubName then clubFlag, followed by an optional byte tail.
 * Both methods process these in the same sequence.
 */
using UnityEngine;
using StaticDataManager;

public class GC_ReFresh_Club_Name_Msg {
    public int feedback;
    public string clubName;
    public string clubFlag;
    public short optionalSize;
    public byte[] optionalData;
    public GC_ReFresh_Club_Name_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        // The two strings are read back to back. Swapping their order on one side would silently
        // exchange their values.
        clubName = reader.readUTF();
        clubFlag = reader.readUTF();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        writer.writeUTF(clubName);
        writer.writeUTF(clubFlag);
        // Whenever optionalSize and optionalData do not match, the tail is reduced to a bare 0
        // length.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
