/// <summary>
/// Consists solely of an optional payload framed as a short length followed by that many bytes.
/// Write sends the payload only when optionalData exists and is exactly optionalSize long; any
/// other case yields just the short 0.
/// </summary>
public class CG_Show_LimitRecruitDetail_Msg
{
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Show_LimitRecruitDetail_Msg()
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
