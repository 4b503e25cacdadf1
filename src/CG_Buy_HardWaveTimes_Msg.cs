/// <summary>
/// Carries nothing but the trailer, a short length followed by bytes when that length is positive.
/// </summary>
public class CG_Buy_HardWaveTimes_Msg
{

    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        // A zero or negative length ends the read without consuming bytes.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        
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
