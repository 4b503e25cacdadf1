/*
 * Carries one int clubId, then an optional byte block with a short length, and Read and Write keep
 * that order.
 */
using UnityEngine;

public class CG_Dissolve_Club_Msg
{
    public int clubId;
    public short optionalSize; public byte[] optionalData;


    public CG_Dissolve_Club_Msg()
    { }

    public void Read(MsgReader reader)
    {
        // clubId is read first because Write emits it before the trailer size.
        this.clubId = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeInt((int) this.clubId);
        // A mismatched trailer falls back to a zero size.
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
