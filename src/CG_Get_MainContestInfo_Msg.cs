/*
 * Has no payload fields and encodes just the optional trailer: a short size and the bytes it
 * counts.
 */
using UnityEngine;

public class CG_Get_MainContestInfo_Msg
{
    public short optionalSize; public byte[] optionalData;


    public CG_Get_MainContestInfo_Msg()
    { }

    public void Read(MsgReader reader)
    {
        // A size that is not positive ends the read right after the short.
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
