/// <summary>
/// Serializes an int id followed by an optional short-length-prefixed payload. For instance,
/// optionalSize 0 makes Write send just the short 0 regardless of optionalData, and reading that 0
/// leaves optionalData unchanged.
/// </summary>
public class CG_Select_Pet_Msg
{
    public int id;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Select_Pet_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        id = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(id);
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
