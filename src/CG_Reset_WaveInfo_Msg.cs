/// <summary>
/// Encodes an int waveId and then an optional short-length-prefixed byte block, in the same order
/// in Read and Write. Write sends length 0 without bytes whenever optionalData is null or does not
/// match optionalSize.
/// </summary>
public class CG_Reset_WaveInfo_Msg
{
    public int waveId;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Reset_WaveInfo_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        waveId = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(waveId);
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
