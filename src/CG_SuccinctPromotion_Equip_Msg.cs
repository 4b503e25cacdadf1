//CG_SuccinctPromotion_Equip CG_SuccinctPromotion_Equip_Msg
public class CG_SuccinctPromotion_Equip_Msg
{
    public long equipKey;
    public short optionalSize;
    public byte[] optionalData;

    public CG_SuccinctPromotion_Equip_Msg()
    {
    }

    /// <summary>
    /// Field order here, equipKey then the trailer, must match Write or the reader consumes the
    /// wrong bytes.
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
        // A negative optionalSize can never equal an array length, so it, like zero, null or a
        // mismatch, writes 0 with no bytes.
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
