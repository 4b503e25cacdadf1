/*
 * Sends the cdk string through the writer's UTF call, followed by the optional trailer of a short
 * size and raw bytes.
 */
using UnityEngine;

public class CG_Draw_Cdk_Msg
{
    public string cdk;
    public short optionalSize; public byte[] optionalData;


    public CG_Draw_Cdk_Msg()
    { }

    public void Read(MsgReader reader)
    {
        this.cdk = reader.readUTF();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeUTF(this.cdk);
        // With optionalSize 2 and a 2-byte array, the size and bytes follow the string, while a
        // null array writes only 0.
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
