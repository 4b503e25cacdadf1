/// <summary>
/// Frames a message that holds only an optional payload, written as a short length then its bytes.
/// Read leaves optionalData unchanged for a non-positive length. Write falls back to the short 0 on
/// any size mismatch or a null array.
/// </summary>
public class CG_Show_Club_Rank_Msg
{
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Show_Club_Rank_Msg()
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
