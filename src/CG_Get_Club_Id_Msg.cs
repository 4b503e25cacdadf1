/*
 * Contains only the optional trailer, so a default instance writes one zero short and reads back
 * with optionalData null.
 */
using UnityEngine;

public class CG_Get_Club_Id_Msg
{
    public short optionalSize; public byte[] optionalData;


    public CG_Get_Club_Id_Msg()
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
        // The trailer bytes go out only when the size exactly matches the array.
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
