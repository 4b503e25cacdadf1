/// <summary>
/// Serializes an int bagType, then an optional short-length-prefixed byte block, in matching order
/// both ways. Read skips the bytes for a length of zero or less. Write sends only the short 0
/// unless optionalData exactly matches a nonzero optionalSize.
/// </summary>
public class CG_Show_BagInfo_List_Msg
{
    public int bagType;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Show_BagInfo_List_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        bagType = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(bagType);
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
