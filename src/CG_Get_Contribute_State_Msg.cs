/*
 * Sends a single int clubId and then the optional trailer, with its short length written first and
 * the bytes only if consistent.
 */
using UnityEngine;

public class CG_Get_Contribute_State_Msg
{
    public int clubId;
    public short optionalSize; public byte[] optionalData;


    public CG_Get_Contribute_State_Msg()
    { }

    public void Read(MsgReader reader)
    {
        // clubId is read before the size because Write emits it before the trailer.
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
