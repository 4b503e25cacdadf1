/*
 * Sends heroKey and artifactKey as longs, in that order, followed by the optional trailer. Read
 * mirrors Write field for field.
 */
using UnityEngine;

public class CG_Equip_Artifact_Msg
{
    public long heroKey;
    public long artifactKey;
    public short optionalSize; public byte[] optionalData;


    public CG_Equip_Artifact_Msg()
    { }

    public void Read(MsgReader reader)
    {
        this.heroKey = reader.readLong();
        this.artifactKey = reader.readLong();
        // A positive size reads exactly that many bytes, while zero or a negative size leaves
        // optionalData untouched.
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeLong(this.heroKey);
        writer.writeLong(this.artifactKey);
        // An inconsistent trailer is replaced by a zero size rather than written in part.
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
