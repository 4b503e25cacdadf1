/*
 * Holds times and heroId as two ints, written and read in that order ahead of an optional trailer
 * of a short size and bytes.
 */
using UnityEngine;

public class CG_Convert_HeroFragment_Msg
{
    public int times;
    public int heroId;
    public short optionalSize; public byte[] optionalData;


    public CG_Convert_HeroFragment_Msg()
    { }

    public void Read(MsgReader reader)
    {
        this.times = reader.readInt();
        this.heroId = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeInt((int) this.times);
        writer.writeInt((int) this.heroId);
        // Example: optionalSize 4 with a 4-byte array writes 4 and then the bytes, while the same
        // size with a 3-byte array writes only 0.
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
