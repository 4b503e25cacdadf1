/*
 * Consists only of the optional trailer: a short size, then the bytes when that size is positive.
 */
using UnityEngine;

public class CG_Get_ContestStatus_Msg
{
    public short optionalSize; public byte[] optionalData;


    public CG_Get_ContestStatus_Msg()
    { }

    public void Read(MsgReader reader)
    {
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        // Write falls back to a single 0 whenever the size cannot be matched to a non-null array
        // of that length.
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
