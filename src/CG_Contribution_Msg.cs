/*
 * Encodes contributeId and clubId as ints, then an optional byte trailer whose short length comes
 * first.
 */
using UnityEngine;

public class CG_Contribution_Msg
{
    public int contributeId;
    public int clubId;
    public short optionalSize; public byte[] optionalData;


    public CG_Contribution_Msg()
    { }

    public void Read(MsgReader reader)
    {
        this.contributeId = reader.readInt();
        this.clubId = reader.readInt();
        // A zero or negative size reads no bytes and leaves optionalData as it was, which is null
        // on a fresh instance.
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeInt((int) this.contributeId);
        writer.writeInt((int) this.clubId);
        // A negative size also ends up written as 0, since no array length can equal it.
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
