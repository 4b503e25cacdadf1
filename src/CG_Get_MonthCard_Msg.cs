/*
 * Sends one int, rechargeId, followed by the optional trailer, whose short size is written before
 * its bytes.
 */
using UnityEngine;

public class CG_Get_MonthCard_Msg
{
    public int rechargeId;
    public short optionalSize; public byte[] optionalData;


    public CG_Get_MonthCard_Msg()
    { }

    public void Read(MsgReader reader)
    {
        this.rechargeId = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeInt((int) this.rechargeId);
        // A zero size, a null array or a length mismatch writes 0 and skips the bytes.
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
