/*
 * Reads and writes feedback, then a nested ClubLimitJoinBean, then an optional byte tail. The bean
 * encodes itself between the other two fields. Its own Read and Write must consume exactly what
 * they produce, or the tail length here is taken from the wrong position.
 */
using UnityEngine;
using StaticDataManager;

public class GC_Modify_Club_Apply_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    /// <summary>
    /// Created up front because Read fills this instance in place and Write calls it directly.
    /// Neither method creates or null-checks the bean.
    /// </summary>
    public ClubLimitJoinBean clubLimitJoinBean = new ClubLimitJoinBean();
    public GC_Modify_Club_Apply_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        clubLimitJoinBean.Read(reader);
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        clubLimitJoinBean.Write(writer);
        // The tail is sent only when optionalData exists and its Length equals a nonzero
        // optionalSize; otherwise a bare 0 length is written.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
