/*
 * Encodes and decodes a message of an int warDailyType, an int count with that many HeroXYInfo
 * entries, each handled by its own Read and Write, and a size-prefixed optional byte trailer.
 * Write takes the count from HeroXYInfoList, and Read must walk the same order, which differs from
 * how the fields are declared.
 */
using System.Collections.Generic;

//CG_WarDaily_Hero_In CG_WarDaily_Hero_In_Msg
public class CG_WarDaily_Hero_In_Msg
{
    public int warDailyType;
    public short optionalSize;
    public byte[] optionalData;
    public List<HeroXYInfo> HeroXYInfoList = new List<HeroXYInfo>();

    public CG_WarDaily_Hero_In_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        this.warDailyType = reader.readInt();
        // Read appends to HeroXYInfoList without clearing it; a count of 0 or less adds no
        // entries.
        int HeroXYInfoList_count = reader.readInt();
        for (int i = 0; i < HeroXYInfoList_count; i++)
        {
            HeroXYInfo new_HeroXYInfoList = new HeroXYInfo();
            new_HeroXYInfoList.Read(reader);
            this.HeroXYInfoList.Add(new_HeroXYInfoList);
        }
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(warDailyType);
        int HeroXYInfoList_count = this.HeroXYInfoList.Count;
        writer.writeInt(HeroXYInfoList_count);
        for (int i = 0; i < HeroXYInfoList_count; i++)
        {
            this.HeroXYInfoList[i].Write(writer);
        }
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize )
        {
            writer.writeShort(0);
        }else
        {
            writer.writeShort(this.optionalSize);
            writer.writeBytes(this.optionalData);
        }
    }
}
