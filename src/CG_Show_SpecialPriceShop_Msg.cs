//CG_Show_SpecialPriceShop CG_Show_SpecialPriceShop_Msg
public class CG_Show_SpecialPriceShop_Msg
{
    public int shopType;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Show_SpecialPriceShop_Msg()
    {
    }

    /// <summary>
    /// Reads shopType first, then the size-prefixed trailer, matching Write's order; a non-positive
    /// size leaves optionalData unset.
    /// </summary>
    public void Read(MsgReader reader)
    {
        this.shopType = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(shopType);
        // The trailer is sent only when optionalSize equals the array length, e.g. 5 and 5 bytes;
        // a negative size can never match, so it writes 0.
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
