/*
 * Carries no fields beyond the optional trailer, which Read takes as a short count and, if it is
 * positive, that many raw bytes.
 */
using UnityEngine;

public class CG_Get_ActionCount_Msg
{
    public short optionalSize; public byte[] optionalData;


    public CG_Get_ActionCount_Msg()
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
        // Write sends the bytes only when the count and the array length agree, and writes 0
        // otherwise.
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
