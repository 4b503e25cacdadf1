/*
 * Has no payload fields of its own. Its whole wire form is a short length followed by that many
 * optional bytes, or a lone 0 when there is nothing valid to send.
 */
using UnityEngine;

public class CG_Dekaron_HiddenPass_Msg
{
    public short optionalSize; public byte[] optionalData;


    public CG_Dekaron_HiddenPass_Msg()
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
        // A negative optionalSize also takes this branch and writes 0.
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
