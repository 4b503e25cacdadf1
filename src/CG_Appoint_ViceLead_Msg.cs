/// <summary>
/// Serializes an int clubId and then a long uid, followed by the short-length trailer, in the same
/// order both ways.
/// </summary>
public class CG_Appoint_ViceLead_Msg
{

    public int clubId;
    public long uid;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        // clubId comes before uid here, so the byte layout differs from messages that send uid
        // first.
        clubId = reader.readInt();
        uid = reader.readLong();
        
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(clubId);
        writer.writeLong(uid);
        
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
