/// <summary>
/// Serializes an int shopType, a short length, then that many optional bytes, in the same order for
/// Read and Write. Read stores bytes only when the length is above zero. Write falls back to the
/// short 0 on a zero size, a null array, or a length mismatch.
/// </summary>
public class CG_Refresh_SpecialPriceShop_Msg
{
    public int shopType;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Refresh_SpecialPriceShop_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        shopType = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(shopType);
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
