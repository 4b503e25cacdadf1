/*
 * Converts one message to and from the wire: an int smelter value, a count and that many
 * SmelterInfo entries, each coded by SmelterInfo itself, then a short size and optional bytes.
 * Wire order differs from declaration order, so Read and Write must change together.
 */
using System.Collections.Generic;

//CG_Smelter_Decompose CG_Smelter_Decompose_Msg
public class CG_Smelter_Decompose_Msg
{
    public int smelter;
    public short optionalSize;
    public byte[] optionalData;
    public List<SmelterInfo> smelterList = new List<SmelterInfo>();

    public CG_Smelter_Decompose_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        this.smelter = reader.readInt();
        // Entries are appended, not replaced, so reading into a reused instance accumulates them;
        // a count of 0 or less adds none.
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
