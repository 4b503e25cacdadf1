/// <summary>
/// Holds only an optional payload, written as a short length followed by its bytes. Read takes the
/// bytes only for a positive length. Write writes the short 0 when the size is 0, the array is
/// null, or the lengths differ.
/// </summary>
public class CG_Show_Arena_Embattle_Msg
{
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Show_Arena_Embattle_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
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
