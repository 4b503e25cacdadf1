/*
 * Pairs heroKey with ornamentsKey, both longs, and appends an optional trailer of a short size and
 * bytes. The field order is fixed between Read and Write.
 */
using UnityEngine;

public class CG_Dress_Ornaments_Msg
{
    public long heroKey;
    public long ornamentsKey;
    public short optionalSize; public byte[] optionalData;


    public CG_Dress_Ornaments_Msg()
    { }

    public void Read(MsgReader reader)
    {
        this.heroKey = reader.readLong();
        this.ornamentsKey = reader.readLong();
        // optionalData is assigned only for a positive size, so a reused instance keeps its
        // earlier array when the size read is 0.
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeLong(this.heroKey);
        writer.writeLong(this.ornamentsKey);
        if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(this.optionalSize);
            writer.writeBytes(this.optionalData);
        }
    }

}
