/*
 * Serializes levelId as an int, then a count-prefixed list of HeroXYInfo entries, then the
 * optional byte block, and Write mirrors Read's field order exactly. Each list element reads and
 * writes its own bytes through its own Read and Write.
 */
using System.Collections.Generic;

public class CG_WarHighest_Hero_In_Msg
{
    public int levelId;
    public List<HeroXYInfo> heroXYInfoList = new List<HeroXYInfo>();
    public short optionalSize;
    public byte[] optionalData;

    public CG_WarHighest_Hero_In_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        this.levelId = reader.readInt();
        {
            // The int count drives the loop, so a count of 0 or less adds nothing. Entries are
            // appended to the list created with the object, so reading twice into one instance
            // leaves both sets in it.
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                HeroXYInfo obj = new HeroXYInfo();
                obj.Read(reader);
                this.heroXYInfoList.Add(obj);
            }
        }
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes((int)this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(this.levelId);
        int cnt = this.heroXYInfoList.Count;
        writer.writeInt(cnt);
        for (int i = 0; i < cnt; ++i)
        {
            this.heroXYInfoList[i].Write(writer);
        }
        // Length 0 is written whenever the stored size and the array disagree, for example
        // optionalSize 2 with a null array. This keeps the length prefix from promising bytes that
        // are never written.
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
