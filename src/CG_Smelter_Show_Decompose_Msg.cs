/*
 * Moves one message between objects and the wire: smelter as an int, then a count and that many
 * SmelterInfo entries, each serialized by its own Read or Write, then a short size and optional
 * bytes. Both methods must keep this order, which differs from how the fields are declared.
 */
using System.Collections.Generic;

//CG_Smelter_Show_Decompose CG_Smelter_Show_Decompose_Msg
public class CG_Smelter_Show_Decompose_Msg
{
    public int smelter;
    public short optionalSize;
    public byte[] optionalData;
    public List<SmelterInfo> smelterList = new List<SmelterInfo>();

    public CG_Smelter_Show_Decompose_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        this.smelter = reader.readInt();
        int smelterList_count = reader.readInt();
        for (int i = 0; i < smelterList_count; i++)
        {
            SmelterInfo new_smelterList = new SmelterInfo();
            new_smelterList.Read(reader);
            this.smelterList.Add(new_smelterList);
        }
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(smelter);
        // Write takes the count from the list itself, so callers only fill smelterList; an empty
        // list writes 0 and no entries.
        int smelterList_count = this.smelterList.Count;
        writer.writeInt(smelterList_count);
        for (int i = 0; i < smelterList_count; i++)
        {
            this.smelterList[i].Write(writer);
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
