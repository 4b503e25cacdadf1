/*
 * Carries only the optional trailer, so with no trailer set it encodes to a single zero short.
 */
using UnityEngine;

public class CG_Get_BossList_Msg
{
    public short optionalSize; public byte[] optionalData;


    public CG_Get_BossList_Msg()
    { }

    public void Read(MsgReader reader)
    {
        // A positive size reads that many bytes into optionalData, and otherwise nothing more is
        // consumed.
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
