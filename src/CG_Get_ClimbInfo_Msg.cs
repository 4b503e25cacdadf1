/*
 * Holds no fields beyond the optional trailer, so Read and Write handle only its short size and
 * the bytes it counts.
 */
using UnityEngine;

public class CG_Get_ClimbInfo_Msg
{
    public short optionalSize; public byte[] optionalData;


    public CG_Get_ClimbInfo_Msg()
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
        // The bytes are sent only when the size is positive and equals optionalData.Length.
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
