/// <summary>
/// Carries one int times and then the short-length trailer, read and written in that order.
/// </summary>
public class CG_Ballot_Msg
{

    public int times;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        times = reader.readInt();
        
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(times);
        
        // A missing or mismatched trailer is sent as a bare 0 length.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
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
