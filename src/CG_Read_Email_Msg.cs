/// <summary>
/// Serializes a long key followed by an optional byte block framed by a short length. Read leaves
/// optionalData untouched when the length read is zero or negative. Write sends the bytes only when
/// their count matches a nonzero optionalSize.
/// </summary>
public class CG_Read_Email_Msg
{
    public long key;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Read_Email_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        key = reader.readLong();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(key);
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
