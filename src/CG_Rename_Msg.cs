/// <summary>
/// Carries a string name, written and read with the UTF calls, followed by an optional byte block
/// behind a short length. Write sends the block only when optionalData is non-null and exactly
/// optionalSize long; otherwise it sends the short 0.
/// </summary>
public class CG_Rename_Msg
{
    public string name;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Rename_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        name = reader.readUTF();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeUTF(name);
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
