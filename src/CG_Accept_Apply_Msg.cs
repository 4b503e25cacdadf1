/// <summary>
/// Encodes a long uid followed by an int clubId, then the short-length trailer. Read and Write
/// follow identical order so the message round-trips.
/// </summary>
public class CG_Accept_Apply_Msg
{

    public long uid;
    public int clubId;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        uid = reader.readLong();
        clubId = reader.readInt();
        
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(uid);
        writer.writeInt(clubId);
        
        // Write sends a 0 length instead when the declared size and the array disagree or the
        // array is null.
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
