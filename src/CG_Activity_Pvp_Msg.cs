/// <summary>
/// Carries one int heroId and then the short-length trailer, read and written in that order.
/// </summary>
public class CG_Activity_Pvp_Msg
{

    public int heroId;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        heroId = reader.readInt();
        
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(heroId);
        
        // A trailer is kept only when its size matches the non-null array; otherwise 0 is written.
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
