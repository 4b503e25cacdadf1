/*
 * Reads and writes feedback, then a nested WaveInfo object, then an optional byte tail. WaveInfo
 * encodes itself in the middle, so the tail length is found only after WaveInfo has consumed
 * exactly its own bytes.
 */
using UnityEngine;
using StaticDataManager;

public class GC_Reset_WaveInfo_Msg {
    public int feedback;
    /// <summary>
    /// Created at construction because Read and Write call into it directly and never assign or
    /// null-check it.
    /// </summary>
    public WaveInfo WaveInfo = new WaveInfo();
    public short optionalSize;
    public byte[] optionalData;
    public GC_Reset_WaveInfo_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        this.WaveInfo.Read(reader);
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        this.WaveInfo.Write(writer);
        // A mismatched size and array write just a 0 length after WaveInfo.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
