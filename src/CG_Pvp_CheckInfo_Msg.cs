/// <summary>
/// Carries an int waveId and an optional byte block across the wire in one fixed order: waveId, a
/// short length, then that many bytes. Write sends length 0 and no bytes unless optionalData is
/// non-null and exactly optionalSize long.
/// </summary>
public class CG_Pvp_CheckInfo_Msg
{
    public int waveId;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Pvp_CheckInfo_Msg()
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
