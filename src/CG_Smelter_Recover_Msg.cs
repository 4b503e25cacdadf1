/*
 * Encodes and decodes a message of an int smelter value, an int-prefixed list of SmelterInfo
 * entries that read and write themselves, and a size-prefixed optional byte trailer. Read and
 * Write follow the same field order, which is not the declaration order, so a change to one needs
 * the same change to the other.
 */
using System.Collections.Generic;

//CG_Smelter_Recover CG_Smelter_Recover_Msg
public class CG_Smelter_Recover_Msg
{
    public int smelter;
    public short optionalSize;
    public byte[] optionalData;
    public List<SmelterInfo> smelterList = new List<SmelterInfo>();

    public CG_Smelter_Recover_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        this.smelter = reader.readInt();
        // Read appends to smelterList without clearing it; a count of zero or below leaves it
        // untouched.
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
