/// <summary>
/// Holds one long artifactKey, then a short length and trailer bytes when that length is positive.
/// Write mirrors Read.
/// </summary>
public class CG_Advance_Artifact_Msg
{

    public long artifactKey;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        artifactKey = reader.readLong();
        
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(artifactKey);
        
        // A mismatched or missing trailer leaves just a 0 length after the key.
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
