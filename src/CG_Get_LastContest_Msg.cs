/*
 * Serializes no fields of its own beyond the optional trailer, a short size followed by raw bytes.
 */
using UnityEngine;

public class CG_Get_LastContest_Msg
{
    public short optionalSize; public byte[] optionalData;


    public CG_Get_LastContest_Msg()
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
        // With nothing set, optionalSize is 0 and the message writes a single zero short.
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
