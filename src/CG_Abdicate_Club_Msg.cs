/// <summary>
/// Sends a long uid and then an int clubId, followed by a short length and optional trailer bytes.
/// Read consumes the fields in the same order Write emits them.
/// </summary>
public class CG_Abdicate_Club_Msg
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
        
        // Write emits the trailer only when optionalSize is nonzero and matches a non-null array's
        // length.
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
