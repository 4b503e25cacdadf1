/// <summary>
/// Carries a single long artifactKey followed by a short length and, when that length is positive,
/// trailer bytes, in matching order for Read and Write.
/// </summary>
public class CG_Automatic_Streng_Artifact_Msg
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
        
        // Write falls back to a 0 length when the trailer's size and array do not match.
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
