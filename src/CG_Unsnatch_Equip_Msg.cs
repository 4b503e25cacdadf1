//CG_Unsnatch_Equip CG_Unsnatch_Equip_Msg
public class CG_Unsnatch_Equip_Msg
{
    public long heroKey;
    public long equipKey;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Unsnatch_Equip_Msg()
    {
    }

    /// <summary>
    /// Reads heroKey then equipKey, both longs, then the trailer; Write must keep the same order or
    /// the keys trade places.
    /// </summary>
    public void Read(MsgReader reader)
    {
        this.heroKey = reader.readLong();
        this.equipKey = reader.readLong();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(heroKey);
        writer.writeLong(equipKey);
        // A null array, zero or negative size, or a length mismatch all write 0 with no bytes
        // after it.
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
