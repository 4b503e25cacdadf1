/*
 * A request with no payload fields, whose wire form is just the optional trailer: a short size
 * plus matching bytes.
 */
using UnityEngine;

public class CG_Get_ActionReward_Msg
{
    public short optionalSize; public byte[] optionalData;


    public CG_Get_ActionReward_Msg()
    { }

    public void Read(MsgReader reader)
    {
        // The size is read even when nothing follows, since Write always emits it.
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
