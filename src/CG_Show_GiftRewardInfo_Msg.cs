/// <summary>
/// Serializes an int clubId, a long giftKey and an int clubGiftType, then an optional byte block as
/// a short length plus bytes, with Read and Write using this exact order. Write sends the bytes
/// only when optionalData is non-null and its length equals a nonzero optionalSize; otherwise it
/// writes the short 0 alone.
/// </summary>
public class CG_Show_GiftRewardInfo_Msg
{
    public int clubId;
    public long giftKey;
    public int clubGiftType;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Show_GiftRewardInfo_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        clubId = reader.readInt();
        giftKey = reader.readLong();
        clubGiftType = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(clubId);
        writer.writeLong(giftKey);
        writer.writeInt(clubGiftType);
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
