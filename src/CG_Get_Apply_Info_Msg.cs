/*
 * Sends a single int clubId followed by the optional trailer, with its short size first and the
 * bytes only when that size is valid.
 */
using UnityEngine;

public class CG_Get_Apply_Info_Msg
{
    public int clubId;
    public short optionalSize; public byte[] optionalData;


    public CG_Get_Apply_Info_Msg()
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
        // A size that disagrees with the array length is written as 0.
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
