/*
 * The wire form is only the optional trailer: a short size, followed by that many bytes when the
 * size is positive and matches the array.
 */
using UnityEngine;

public class CG_Get_OrnamentsList_Msg
{
    public short optionalSize; public byte[] optionalData;


    public CG_Get_OrnamentsList_Msg()
    { }

    public void Read(MsgReader reader)
    {
        // On a fresh instance, a size of 0 leaves optionalData null.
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
