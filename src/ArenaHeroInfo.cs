/// <summary>
/// Serializes one hero entry. Key and fightPower travel as longs, the other five fields as ints,
/// and a short-length byte trailer follows them. Write repeats Read's field order one for one.
/// </summary>
public class ArenaHeroInfo
{

    public long key;
    public int heroId;
    public int lv;
    public int traitLv;
    public long fightPower;
    public int artifactcode;
    public int artifactquality;
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        key = reader.readLong();
        heroId = reader.readInt();
        lv = reader.readInt();
        traitLv = reader.readInt();
        // fightPower is a 64-bit value on both sides, unlike the surrounding int fields, so
        // changing its type alters the byte layout.
        fightPower = reader.readLong();
        artifactcode = reader.readInt();
        artifactquality = reader.readInt();
        
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(key);
        writer.writeInt(heroId);
        writer.writeInt(lv);
        writer.writeInt(traitLv);
        writer.writeLong(fightPower);
        writer.writeInt(artifactcode);
        writer.writeInt(artifactquality);
        
        // A trailer is sent only when optionalSize is nonzero, optionalData is non-null and the
        // two lengths match.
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
