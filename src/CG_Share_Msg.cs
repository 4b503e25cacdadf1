/// <summary>
/// Moves an int shareid and an optional length-prefixed byte block between object and stream, in
/// one shared order. Read ignores the block for a non-positive length. Write sends length 0 when
/// optionalData is missing or mismatched.
/// </summary>
public class CG_Share_Msg
{
    public int shareid;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Share_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        shareid = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(shareid);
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
