/// <summary>
/// Consists solely of an optional byte block framed by a short length. Read reads the bytes only
/// for a positive length. Write sends the short 0 instead if the size is 0, the array is null, or
/// their lengths differ.
/// </summary>
public class CG_Reset_Climb_Msg
{
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Reset_Climb_Msg()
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
