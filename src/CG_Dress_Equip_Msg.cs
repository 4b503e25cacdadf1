/*
 * Carries two 64-bit keys, heroKey then equipKey, written with the long calls and read back in the
 * same order before the optional trailer.
 */
using UnityEngine;

public class CG_Dress_Equip_Msg
{
    public long heroKey;
    public long equipKey;
    public short optionalSize; public byte[] optionalData;


    public CG_Dress_Equip_Msg()
    { }

    public void Read(MsgReader reader)
    {
        this.heroKey = reader.readLong();
        this.equipKey = reader.readLong();
        // Write always emits this short, even when there is no trailer, so Read can always consume
        // it here.
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int) this.optionalSize);
        }
    }
    public void Write(MsgWriter writer)
    {
        writer.writeLong(this.heroKey);
        writer.writeLong(this.equipKey);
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
