/*
 * Encodes a message made of an int count, that many int codes, and a size-prefixed optional byte
 * trailer, and decodes it back in the same order. Write takes the count from the list itself, so a
 * caller only fills ornamentsCodeList.
 */
using System.Collections.Generic;

//CG_Streng_Compose CG_Streng_Compose_Msg
public class CG_Streng_Compose_Msg
{
    public short optionalSize;
    public byte[] optionalData;
    public List<int> ornamentsCodeList = new List<int>();

    public CG_Streng_Compose_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        // Entries are appended to the existing list, so a reused instance keeps its old codes; a
        // count of 0 or less adds none.
        int ornamentsCodeList_count = reader.readInt();
        for (int i = 0; i < ornamentsCodeList_count; i++)
        {
            this.ornamentsCodeList.Add(reader.readInt());
        }
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        int ornamentsCodeList_count = this.ornamentsCodeList.Count;
        writer.writeInt(ornamentsCodeList_count);
        for (int i = 0; i < ornamentsCodeList_count; i++)
        {
            writer.writeInt(this.ornamentsCodeList[i]);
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
