/*
 * Decodes and encodes one recruit record on a message stream; Read and Write walk the same fixed
 * field order, so the two must change together or every later field shifts.
 */
using UnityEngine;

public class RecruitInfo
{
    public int recruitId;
    public int recruitInfoId;
    public long freeCdTime;
    public short optionalSize;
    public byte[] optionalData;

    public RecruitInfo() { }

    public void Read (MsgReader reader)
    {
        recruitId = reader.readInt ();
        recruitInfoId = reader.readInt ();
        freeCdTime = reader.readLong ();
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (recruitId);
        writer.writeInt (recruitInfoId);
        writer.writeLong (freeCdTime);
        // Write sends the bytes only when the size is nonzero and matches the array, so size 3
        // with a 2-byte array writes just a 0.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
