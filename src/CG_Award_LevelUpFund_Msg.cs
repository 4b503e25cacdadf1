/// <summary>
/// Holds one int lv and then the short-length trailer, read and written in that same order.
/// </summary>
public class CG_Award_LevelUpFund_Msg
{

    public int lv;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        lv = reader.readInt();
        
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(lv);
        
        // The trailer is written only if optionalSize is nonzero and equals optionalData.Length.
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
