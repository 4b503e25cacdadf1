/*
 * Sends a list of short ids as an int count followed by one short for each entry, then the
 * short-length trailer. Read rebuilds the list in the same order Write emitted it.
 */
using System.Collections.Generic;


public class CG_Aync_Request_Msg
{

    public List<short> requestIdList = new List<short>();
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        int requestIdListSize = reader.readInt();
        for (int i = 0; i < requestIdListSize; i++)
        {
            // Ids are stored inline as shorts, not as nested records; a count of zero or less adds
            // none.
            requestIdList.Add(reader.readShort());
        }
        
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        int requestIdListSize = (int)requestIdList.Count;
        writer.writeInt(requestIdListSize);
        for (int i = 0; i < requestIdListSize; i++)
        {
            // Each id goes out as a short, matching the readShort call on the receiving side.
            writer.writeShort(requestIdList[i]);
        }
        
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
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
