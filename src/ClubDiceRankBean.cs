/// <summary>
/// Serializes a ranking entry: rank and clubId as ints, clubName as a string, clubLevel and
/// clubImageCount as ints, leadName as a string, leadVip and memberNum as ints, then the optional
/// byte block. Read assigns purely by position, so Write must repeat this order, including where
/// the two strings fall. The optional length is written as 0 unless optionalSize is nonzero and
/// matches optionalData.Length.
/// </summary>
public class ClubDiceRankBean
{
    public int rank;
    public int clubId;
    public string clubName;
    public int clubLevel;
    public int clubImageCount;
    public string leadName;
    public int leadVip;
    public int memberNum;
    public short optionalSize;
    public byte[] optionalData;

    public ClubDiceRankBean()
    {
    }

    public void Read(MsgReader reader)
    {
        this.rank = reader.readInt();
        this.clubId = reader.readInt();
        this.clubName = reader.readUTF();
        this.clubLevel = reader.readInt();
        this.clubImageCount = reader.readInt();
        this.leadName = reader.readUTF();
        this.leadVip = reader.readInt();
        this.memberNum = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int)this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(this.rank);
        writer.writeInt(this.clubId);
        writer.writeUTF(this.clubName);
        writer.writeInt(this.clubLevel);
        writer.writeInt(this.clubImageCount);
        writer.writeUTF(this.leadName);
        writer.writeInt(this.leadVip);
        writer.writeInt(this.memberNum);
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
