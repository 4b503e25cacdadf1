/// <summary>
/// Serializes an int clubId, then a short length and that many optional bytes, with Read and Write
/// sharing this order. A size of 0, a null array, or a mismatch between optionalSize and
/// optionalData.Length makes Write send only the short 0.
/// </summary>
public class CG_Quit_Club_Msg
{
    public int clubId;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Quit_Club_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        clubId = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(clubId);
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
