/// <summary>
/// Serializes giftKey as a long, giftId and useNum as ints, MaxRoleName as a string and isGet as an
/// int, then the optional byte block. Write follows Read's order field for field and sends length 0
/// unless optionalSize is nonzero and equals optionalData.Length.
/// </summary>
public class ClubGiftInfoBean
{
    public long giftKey;
    public int giftId;
    public int useNum;
    public string MaxRoleName;
    public int isGet;
    public short optionalSize;
    public byte[] optionalData;

    public ClubGiftInfoBean()
    {
    }

    public void Read(MsgReader reader)
    {
        this.giftKey = reader.readLong();
        this.giftId = reader.readInt();
        this.useNum = reader.readInt();
        this.MaxRoleName = reader.readUTF();
        this.isGet = reader.readInt();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int)this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(this.giftKey);
        writer.writeInt(this.giftId);
        writer.writeInt(this.useNum);
        writer.writeUTF(this.MaxRoleName);
        writer.writeInt(this.isGet);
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
