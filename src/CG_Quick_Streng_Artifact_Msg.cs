/// <summary>
/// Moves a long artifactKey and an optional length-prefixed byte block between object and stream.
/// Read treats a zero or negative length as no payload and reads nothing more. Write writes the
/// short 0 instead of the payload whenever optionalData is missing or its length disagrees with
/// optionalSize.
/// </summary>
public class CG_Quick_Streng_Artifact_Msg
{
    public long artifactKey;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Quick_Streng_Artifact_Msg()
    {
    }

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
