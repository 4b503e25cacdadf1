/*
 * Carries one int clubId before the optional trailer of a short size and matching bytes, with the
 * same field order in Read and Write.
 */
using UnityEngine;

public class CG_Get_Club_Member_Info_Msg
{
    public int clubId;
    public short optionalSize; public byte[] optionalData;


    public CG_Get_Club_Member_Info_Msg()
    { }

    public void Read(MsgReader reader)
    {
        this.clubId = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeInt((int) this.clubId);
        // Only a consistent size and array are written out, and otherwise the size is written as
        // 0.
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
