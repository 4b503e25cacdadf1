/*
 * Carries two int fields, uid then bettingtype, followed by a short length and that many optional
 * bytes. Read and Write handle the fields in the same order.
 */
using UnityEngine;

public class CG_Contest_Betting_Msg
{
    public int uid;
    public int bettingtype;
    public short optionalSize; public byte[] optionalData;


    public CG_Contest_Betting_Msg()
    { }

    public void Read(MsgReader reader)
    {
        this.uid = reader.readInt();
        this.bettingtype = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeInt((int) this.uid);
        writer.writeInt((int) this.bettingtype);
        // A zero size, a null array or an array whose length differs from optionalSize all write a
        // size of 0, so a matching Read consumes no trailer bytes.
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
