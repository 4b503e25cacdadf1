/// <summary>
/// Serializes an int exchangeId followed by an optional payload of a short length plus bytes, in
/// matching order for both methods. With optionalSize 5 and a 5-byte array, Write sends 5 then the
/// bytes; with a 4-byte array it sends only 0.
/// </summary>
public class CG_Request_Exchange_Msg
{
    public int exchangeId;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Request_Exchange_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        exchangeId = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(exchangeId);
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
