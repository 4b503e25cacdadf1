/// <summary>
/// Serializes LevelId and rewardId as two ints, then the optional byte block. Swapping the two
/// writes would not fail but would exchange their values on the reading side, since both are plain
/// ints read by position.
/// </summary>
public class CG_War_getReward_Msg
{
    public int LevelId;
    public int rewardId;
    public short optionalSize;
    public byte[] optionalData;

    public CG_War_getReward_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        this.LevelId = reader.readInt();
        this.rewardId = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int)this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(this.LevelId);
        writer.writeInt(this.rewardId);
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
