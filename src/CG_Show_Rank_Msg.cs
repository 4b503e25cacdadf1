/// <summary>
/// Encodes an int rankType followed by an optional short-length-prefixed byte block, in the same
/// order for Read and Write. Write sends length 0 without bytes when optionalSize is 0,
/// optionalData is null, or the two lengths disagree.
/// </summary>
public class CG_Show_Rank_Msg
{
    public int rankType;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Show_Rank_Msg()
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
