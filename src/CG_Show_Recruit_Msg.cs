/// <summary>
/// Carries just an optional byte block with a short length in front. With optionalSize 3 and a
/// matching 3-byte array, Write sends 3 then the bytes; a null or differently sized array gives
/// only the short 0.
/// </summary>
public class CG_Show_Recruit_Msg
{
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Show_Recruit_Msg()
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
