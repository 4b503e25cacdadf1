/*
 * Serializes LevelId as an int, then a count-prefixed list of HeroXYInfo entries, then the
 * optional byte block, with Write following Read's order. Each HeroXYInfo element reads and writes
 * its own bytes.
 */
using System.Collections.Generic;

public class CG_War_Hero_In_Msg
{
    public int LevelId;
    public List<HeroXYInfo> HeroXYInfoList = new List<HeroXYInfo>();
    public short optionalSize;
    public byte[] optionalData;

    public CG_War_Hero_In_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        this.LevelId = reader.readInt();
        {
            // A count of 0 or less runs no iterations. Each element is built fresh and appended to
            // HeroXYInfoList, which is created with the message.
            int cnt = reader.readInt();
            for (int i = 0; i < cnt; ++i)
            {
                HeroXYInfo obj = new HeroXYInfo();
                obj.Read(reader);
                this.HeroXYInfoList.Add(obj);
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
        writer.writeInt(this.LevelId);
        int cnt = this.HeroXYInfoList.Count;
        writer.writeInt(cnt);
        for (int i = 0; i < cnt; ++i)
        {
            this.HeroXYInfoList[i].Write(writer);
        }
        // A zero size, a null array or a length mismatch all produce a single 0 length and drop
        // the data.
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
