/*
 * Converts a message between objects and the wire: an int count, that many ArenaEmbattleInfo
 * entries each read and written by its own methods, then a short size and optional bytes. Write
 * derives the count from contestSignupHeroList, so callers only fill the list; Read must consume
 * fields in the same order.
 */
using System.Collections.Generic;

//CG_Update_SelfHeroList CG_Update_SelfHeroList_Msg
public class CG_Update_SelfHeroList_Msg
{
    public short optionalSize;
    public byte[] optionalData;
    public List<ArenaEmbattleInfo> contestSignupHeroList = new List<ArenaEmbattleInfo>();

    public CG_Update_SelfHeroList_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        // Entries are appended to the list as it stands, so a reused instance accumulates them; a
        // count of 0 or less adds none.
        int contestSignupHeroList_count = reader.readInt();
        for (int i = 0; i < contestSignupHeroList_count; i++)
        {
            ArenaEmbattleInfo new_contestSignupHeroList = new ArenaEmbattleInfo();
            new_contestSignupHeroList.Read(reader);
            this.contestSignupHeroList.Add(new_contestSignupHeroList);
        }
        this.optionalSize = reader.readShort();
        if (this.optionalSize > 0)
        {
            this.optionalData = reader.readBytes(this.optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        int contestSignupHeroList_count = this.contestSignupHeroList.Count;
        writer.writeInt(contestSignupHeroList_count);
        for (int i = 0; i < contestSignupHeroList_count; i++)
        {
            this.contestSignupHeroList[i].Write(writer);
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
