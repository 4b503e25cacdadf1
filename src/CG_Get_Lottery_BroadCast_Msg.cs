/*
 * Consists only of the optional trailer. Read fills optionalData only for a positive size, and
 * Write sends the bytes only for a matching array.
 */
using UnityEngine;

public class CG_Get_Lottery_BroadCast_Msg
{
    public short optionalSize; public byte[] optionalData;


    public CG_Get_Lottery_BroadCast_Msg()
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
        // Every other case, including a negative size, writes 0.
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
