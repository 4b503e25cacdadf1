/// <summary>
/// Encodes two ints, clubId then giftId, followed by an optional short-prefixed byte block; Read
/// and Write use this same order. With optionalSize 3 and a 3-byte array, Write sends 3 then the
/// bytes, but a null array yields just the short 0.
/// </summary>
public class CG_SendClubGift_Msg
{
    public int clubId;
    public int giftId;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_SendClubGift_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        clubId = reader.readInt();
        giftId = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(clubId);
        writer.writeInt(giftId);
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
