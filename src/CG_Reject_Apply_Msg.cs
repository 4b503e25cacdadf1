/*
 * Serializes a list of long uid values, an int clubId and an optional byte block, in that order
 * both ways. The list travels as an int count followed by each long.
 */
using System.Collections.Generic;


public class CG_Reject_Apply_Msg
{
    /// <summary>
    /// Read appends to this list without clearing it, so reading into a reused instance keeps the
    /// earlier entries.
    /// </summary>
    public List<long> uidList = new List<long>();
    public int clubId;
    public short optionalSize;
    public byte[] optionalData;
    

    public CG_Reject_Apply_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        {
            // A count of zero or less adds no entries.
            int count = reader.readInt();
            for (int i = 0;i < count; i++)
            {uidList.Add(reader.readLong());
            }
        }
        clubId = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        {
            int count = uidList.Count;
            writer.writeInt(count);
            for (int i = 0;i < count; i++)
            {
                writer.writeLong(uidList[i]);
            }
        }
        writer.writeInt(clubId);
        if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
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
