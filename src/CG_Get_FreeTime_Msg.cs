/*
 * Sends one int, freeTime, before the optional trailer of a short size followed by the bytes it
 * counts.
 */
using UnityEngine;

public class CG_Get_FreeTime_Msg
{
    public int freeTime;
    public short optionalSize; public byte[] optionalData;


    public CG_Get_FreeTime_Msg()
    { }

    public void Read(MsgReader reader)
    {
        // freeTime is read first, matching its place in Write.
        this.freeTime = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeInt((int) this.freeTime);
        // Example: optionalSize 2 with a 4-byte array writes only 0, since the lengths differ.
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
