//CG_SuccinctConfirm_Equip CG_SuccinctConfirm_Equip_Msg
public class CG_SuccinctConfirm_Equip_Msg
{
    public long equipKey;
    public short optionalSize;
    public byte[] optionalData;

    public CG_SuccinctConfirm_Equip_Msg()
    {
    }

    /// <summary>
    /// Reads equipKey, then the trailer size; a non-positive size reads no bytes and leaves
    /// optionalData unchanged.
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
        // Writes size and bytes only when they agree, e.g. 4 with a 4-byte array; any other
        // combination writes a single 0.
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
