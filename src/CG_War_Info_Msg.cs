/// <summary>
/// Serializes LevelId as an int, then the optional byte block. Read only assigns optionalData for a
/// positive length, so a fresh object read with a 0-length block keeps a null optionalData, which
/// Write then encodes as length 0.
/// </summary>
public class CG_War_Info_Msg
{
    public int LevelId;
    public short optionalSize;
    public byte[] optionalData;

    public CG_War_Info_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        this.LevelId = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int)this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(this.LevelId);
        if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize)
        {
            writer.writeShort(0);
        }
        else
        {
            writer.writeShort(this.optionalSize);
            writer.writeBytes(this.optionalData);
        }
    }
}
