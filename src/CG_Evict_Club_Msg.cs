/*
 * Writes uid as a long and clubId as an int, so the two fields take different widths on the wire,
 * then the optional trailer.
 */
using UnityEngine;

public class CG_Evict_Club_Msg
{
    public long uid;
    public int clubId;
    public short optionalSize; public byte[] optionalData;


    public CG_Evict_Club_Msg()
    { }

    public void Read(MsgReader reader)
    {
        // uid must be read with the long call to match its width in Write, or clubId and the size
        // would be misaligned.
        this.uid = reader.readLong();
        this.clubId = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeLong(this.uid);
        writer.writeInt((int) this.clubId);
        // Only a size that equals the length of a non-null array is sent with its bytes.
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
