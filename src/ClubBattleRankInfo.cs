/// <summary>
/// Serializes clubId as an int, then clubName and clubLordName as two strings, then clubPeopleNum,
/// level, progress and rank as ints, then the optional byte block. The two strings are adjacent and
/// read by position, so swapping them in one method exchanges the names without any error. Write
/// keeps Read's order and writes length 0 whenever optionalSize and optionalData.Length disagree.
/// </summary>
public class ClubBattleRankInfo
{
    public int clubId;
    public string clubName;
    public string clubLordName;
    public int clubPeopleNum;
    public int level;
    public int progress;
    public int rank;
    public short optionalSize;
    public byte[] optionalData;

    public ClubBattleRankInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        this.clubId = reader.readInt();
        this.clubName = reader.readUTF();
        this.clubLordName = reader.readUTF();
        this.clubPeopleNum = reader.readInt();
        this.level = reader.readInt();
        this.progress = reader.readInt();
        this.rank = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int)this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(this.clubId);
        writer.writeUTF(this.clubName);
        writer.writeUTF(this.clubLordName);
        writer.writeInt(this.clubPeopleNum);
        writer.writeInt(this.level);
        writer.writeInt(this.progress);
        writer.writeInt(this.rank);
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
