/// <summary>
/// Serializes a role record: rolekey as a long, then headpic, lv and vip as ints, nickname as a
/// string, star and ranking as ints, battlevalue as a long and clubFlag as a string, then the
/// optional byte block. The strings sit between numeric fields, so every later field depends on
/// each readUTF consuming exactly what writeUTF produced. Write sends 0 for the optional length
/// unless optionalSize is nonzero and matches optionalData.Length.
/// </summary>
public class ClimbRole
{
    public long rolekey;
    public int headpic;
    public int lv;
    public int vip;
    public string nickname;
    public int star;
    public int ranking;
    public long battlevalue;
    public string clubFlag;
    public short optionalSize;
    public byte[] optionalData;

    public ClimbRole()
    {
    }

    public void Read(MsgReader reader)
    {
        this.rolekey = reader.readLong();
        this.headpic = reader.readInt();
        this.lv = reader.readInt();
        this.vip = reader.readInt();
        this.nickname = reader.readUTF();
        this.star = reader.readInt();
        this.ranking = reader.readInt();
        this.battlevalue = reader.readLong();
        this.clubFlag = reader.readUTF();
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int)this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(this.rolekey);
        writer.writeInt(this.headpic);
        writer.writeInt(this.lv);
        writer.writeInt(this.vip);
        writer.writeUTF(this.nickname);
        writer.writeInt(this.star);
        writer.writeInt(this.ranking);
        writer.writeLong(this.battlevalue);
        writer.writeUTF(this.clubFlag);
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
