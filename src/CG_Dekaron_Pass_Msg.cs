/*
 * Sends a single int, degree, ahead of the optional trailer: a short size and, when that size is
 * positive, the bytes it counts.
 */
using UnityEngine;

public class CG_Dekaron_Pass_Msg
{
    public int degree;
    public short optionalSize; public byte[] optionalData;


    public CG_Dekaron_Pass_Msg()
    { }

    public void Read(MsgReader reader)
    {
        this.degree = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeInt((int) this.degree);
        // Size, array presence and array length must all agree, otherwise only a zero size is
        // written.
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
