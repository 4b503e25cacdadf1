//CG_Streng_Equip CG_Streng_Equip_Msg
public class CG_Streng_Equip_Msg
{
    public long equipKey;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Streng_Equip_Msg()
    {
    }

    /// <summary>
    /// Reads the long equipKey, then a short size; only a positive size is followed by bytes.
    /// </summary>
    public void Read(MsgReader reader)
    {
        this.equipKey = reader.readLong();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(equipKey);
        // A size of 3 with a 3-byte array writes 3 and the bytes; a null array or any mismatch
        // writes 0 alone.
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize )
        {
            writer.writeShort(0);
        }else
        {
            writer.writeShort(this.optionalSize);
            writer.writeBytes(this.optionalData);
        }
    }
}
