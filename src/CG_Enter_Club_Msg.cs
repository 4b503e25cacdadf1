/*
 * Holds one int clubId, sent before an optional trailer made of a short size and, when valid, the
 * bytes it counts.
 */
using UnityEngine;

public class CG_Enter_Club_Msg
{
    public int clubId;
    public short optionalSize; public byte[] optionalData;


    public CG_Enter_Club_Msg()
    { }

    public void Read(MsgReader reader)
    {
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
        // Example: optionalSize 0 writes a single zero short even if optionalData is non-null.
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
