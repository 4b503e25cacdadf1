/// <summary>
/// Moves a string clumName, via the UTF calls, followed by an optional byte block with a short
/// length prefix. Write substitutes prefix 0 and no bytes when the array is null or its length is
/// not a nonzero optionalSize.
/// </summary>
public class CG_Search_Club_Msg
{
    public string clumName;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Search_Club_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        clumName = reader.readUTF();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeUTF(clumName);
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
