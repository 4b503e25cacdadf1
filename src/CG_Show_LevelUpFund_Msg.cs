/// <summary>
/// Holds only an optional byte block with a short length prefix. Read takes the bytes only for a
/// positive prefix. Write emits prefix 0 and no bytes whenever optionalSize is 0, optionalData is
/// null, or their lengths differ.
/// </summary>
public class CG_Show_LevelUpFund_Msg
{
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Show_LevelUpFund_Msg()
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
