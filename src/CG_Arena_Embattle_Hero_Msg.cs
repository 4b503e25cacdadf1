/*
 * Sends a counted list of ArenaEmbattleInfo and then the short-length trailer. Each element reads
 * or writes its own heroKey, index and trailer through the same reader or writer. The list's int
 * count comes first, so Read knows how many elements to consume before the trailer.
 */
using System.Collections.Generic;


public class CG_Arena_Embattle_Hero_Msg
{

    public List<ArenaEmbattleInfo> arenaEmbattleList = new List<ArenaEmbattleInfo>();
    public short optionalSize;
    public byte[] optionalData;

    public void Read(MsgReader reader)
    {
        // A count of zero or less reads no elements; new elements are appended to any already in
        // the list.
        int arenaEmbattleListSize = reader.readInt();
        for (int i = 0; i < arenaEmbattleListSize; i++)
        {
            ArenaEmbattleInfo _arenaEmbattleList = new ArenaEmbattleInfo();
            _arenaEmbattleList.Read(reader);
            arenaEmbattleList.Add(_arenaEmbattleList);
        }
        
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        // The count comes from the list itself, so every element written is covered by it.
        int arenaEmbattleListSize = (int)arenaEmbattleList.Count;
        writer.writeInt(arenaEmbattleListSize);
        for (int i = 0; i < arenaEmbattleListSize; i++)
        {
            arenaEmbattleList[i].Write(writer);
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
