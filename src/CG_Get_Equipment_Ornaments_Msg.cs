/*
 * Writes uid and heroid as longs, uid first, then the optional trailer, and Read takes them back
 * in that same order.
 */
using UnityEngine;

public class CG_Get_Equipment_Ornaments_Msg
{
    public long uid;
    public long heroid;
    public short optionalSize; public byte[] optionalData;


    public CG_Get_Equipment_Ornaments_Msg()
    { }

    public void Read(MsgReader reader)
    {
        this.uid = reader.readLong();
        this.heroid = reader.readLong();
        // A positive size reads that many bytes, while zero or a negative value reads nothing
        // further and leaves optionalData unchanged.
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeLong(this.uid);
        writer.writeLong(this.heroid);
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
