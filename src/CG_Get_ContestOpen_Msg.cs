/*
 * Has no payload fields and serializes only the optional trailer, writing a zero short when the
 * size and array do not line up.
 */
using UnityEngine;

public class CG_Get_ContestOpen_Msg
{
    public short optionalSize; public byte[] optionalData;


    public CG_Get_ContestOpen_Msg()
    { }

    public void Read(MsgReader reader)
    {
        // Bytes are read only for a positive size.
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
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
