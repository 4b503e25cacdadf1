/*
 * Contains only the optional trailer, so Read consumes a short and possibly some bytes, and Write
 * emits either 0 or the size with its matching bytes.
 */
using UnityEngine;

public class CG_Delete_Email_Msg
{
    public short optionalSize; public byte[] optionalData;


    public CG_Delete_Email_Msg()
    { }

    public void Read(MsgReader reader)
    {
        // Nothing is read past the size when it is not positive.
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
