/// <summary>
/// Encodes a long giftKey followed by an optional payload framed by a short length, in the same
/// order in Read and Write. Write drops the payload and writes length 0 when optionalData is null
/// or its length differs from a nonzero optionalSize.
/// </summary>
public class CG_Show_ChargeFee_Msg
{
    public long giftKey;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Show_ChargeFee_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        giftKey = reader.readLong();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(giftKey);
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
