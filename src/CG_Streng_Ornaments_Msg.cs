/*
 * Converts a message between objects and the wire: the long ornamentsKey, an int count with that
 * many long material keys, then a short size and optional bytes. Write derives the count from
 * materialList, so callers fill only the list, and Read must mirror Write's order.
 */
using System.Collections.Generic;

//CG_Streng_Ornaments CG_Streng_Ornaments_Msg
public class CG_Streng_Ornaments_Msg
{
    public long ornamentsKey;
    public short optionalSize;
    public byte[] optionalData;
    public List<long> materialList = new List<long>();

    public CG_Streng_Ornaments_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        this.ornamentsKey = reader.readLong();
        // Read appends to materialList rather than replacing it; a count of 0 or less adds
        // nothing.
        int materialList_count = reader.readInt();
        for (int i = 0; i < materialList_count; i++)
        {
            this.materialList.Add(reader.readLong());
        }
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(ornamentsKey);
        int materialList_count = this.materialList.Count;
        writer.writeInt(materialList_count);
        for (int i = 0; i < materialList_count; i++)
        {
            writer.writeLong(this.materialList[i]);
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
