/// <summary>
/// Serializes levelId as an int, followed by the optional byte block. Write compares
/// optionalData.Length against optionalSize, so a caller that sets the data must also set the
/// matching size, or the bytes are replaced by a 0 length.
/// </summary>
public class CG_WarHighest_Wave_Msg
{
    public int levelId;
    public short optionalSize;
    public byte[] optionalData;

    public CG_WarHighest_Wave_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        this.levelId = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int)this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(this.levelId);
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
