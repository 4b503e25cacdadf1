/// <summary>
/// Serializes an int rankType, then an optional payload framed by a short length. Read stores the
/// payload only for a positive length. Write falls back to length 0 with no bytes when optionalSize
/// is 0, optionalData is null, or the lengths differ.
/// </summary>
public class CG_Self_Rank_Msg
{
    public int rankType;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Self_Rank_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        rankType = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(rankType);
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
