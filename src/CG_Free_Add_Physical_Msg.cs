/*
 * Consists of nothing but the optional byte trailer, whose short length is always written, as 0
 * when the size and array disagree.
 */
using UnityEngine;

public class CG_Free_Add_Physical_Msg
{
    public short optionalSize; public byte[] optionalData;


    public CG_Free_Add_Physical_Msg()
    { }

    public void Read(MsgReader reader)
    {
        // A fresh instance read with size 0 keeps optionalData null.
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
