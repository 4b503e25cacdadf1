/*
 * Carries a single int invitationid ahead of the optional trailer, and both Read and Write handle
 * the id before the trailer size.
 */
using UnityEngine;

public class CG_Get_InvitationReward_Msg
{
    public int invitationid;
    public short optionalSize; public byte[] optionalData;


    public CG_Get_InvitationReward_Msg()
    { }

    public void Read(MsgReader reader)
    {
        this.invitationid = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeInt((int) this.invitationid);
        // The bytes follow only when optionalSize is non-zero, the array is present and its length
        // equals the size.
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
