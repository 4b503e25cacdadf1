/// <summary>
/// Encodes an int attid and then an optional byte block framed by a short length, in the same order
/// for Read and Write. Read skips the bytes for a length of zero or below. Write sends them only on
/// an exact length match.
/// </summary>
public class CG_Select_Att_Msg
{
    public int attid;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Select_Att_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        attid = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(attid);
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
