/*
 * Reads and writes a message whose wire layout is an int smelter value, an int count, that many
 * SmelterInfo entries delegating to their own Read and Write, then the optional trailer of a short
 * size and bytes. The layout follows Read and Write, not field declaration order, and both must
 * match.
 */
using System.Collections.Generic;

//CG_Smelter_Show_Recover CG_Smelter_Show_Recover_Msg
public class CG_Smelter_Show_Recover_Msg
{
    public int smelter;
    public short optionalSize;
    public byte[] optionalData;
    public List<SmelterInfo> smelterList = new List<SmelterInfo>();

    public CG_Smelter_Show_Recover_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        this.smelter = reader.readInt();
        // New entries are added to whatever smelterList already holds, so a reused instance grows;
        // a count of 0 or less reads none.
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
