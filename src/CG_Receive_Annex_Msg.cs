/// <summary>
/// Writes and reads a long key, then an optional short-prefixed byte block, in the same order both
/// ways. For example, optionalSize 2 with a 2-byte array writes the short 2 and both bytes, while a
/// null array writes only the short 0.
/// </summary>
public class CG_Receive_Annex_Msg
{
    public long key;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Receive_Annex_Msg()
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
