/// <summary>
/// Carries just an optional byte block: a short count and then that many bytes. With optionalSize 2
/// and a 3-byte array, Write sends only the short 0, because the lengths must match exactly.
/// </summary>
public class CG_Show_Ballot_Msg
{
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Show_Ballot_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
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
