/// <summary>
/// Carries a long giftKey and an int chargeFeeOper, then an optional byte block as a short length
/// plus bytes; Read and Write keep this exact order. Write sends only the short 0 for the block
/// when optionalSize is 0, optionalData is null, or their lengths differ.
/// </summary>
public class CG_Rob_ChargeFee_Msg
{
    public long giftKey;
    public int chargeFeeOper;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Rob_ChargeFee_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        giftKey = reader.readLong();
        chargeFeeOper = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(giftKey);
        writer.writeInt(chargeFeeOper);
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
