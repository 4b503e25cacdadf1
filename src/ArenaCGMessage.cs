/*
 * Builds arena requests. Each method gets a writer for its id, writes its keys as longs, ends with
 * a zero short and sends with the caller's needWait. System.Collections.Generic is imported for
 * the embattle list parameter.
 */
using System.Collections.Generic;

public class ArenaCGMessage : CGMessage
{
    public static void CG_Show_Arena(bool needWait = true)
    {
        msgWriter = ObtainWriter(10100);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_RoleHero(long roleKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(10102);
        msgWriter.writeLong(roleKey);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Select_RoleHero(long roleKey, long herokey, bool needWait = true)
    {
        msgWriter = ObtainWriter(10104);
        // roleKey is written before herokey on the wire.
        msgWriter.writeLong(roleKey);
        msgWriter.writeLong(herokey);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_Arena_Embattle(bool needWait = true)
    {
        msgWriter = ObtainWriter(10106);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Arena_Embattle_Hero(List<ArenaEmbattleInfo> arenaEmbattleList, bool needWait = true)
    {
        msgWriter = ObtainWriter(10107);

        // The list goes out as an int count, followed by each ArenaEmbattleInfo writing itself. An
        // empty list sends just a zero count, and a null list throws on Count before anything is
        // sent.
        int embattlelen = arenaEmbattleList.Count;
        msgWriter.writeInt(embattlelen);
        for (int i = 0; i < embattlelen; i++)
        {
            arenaEmbattleList[i].Write(msgWriter);
        }

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Challenge_Arena(long roleKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(10109);
        msgWriter.writeLong(roleKey);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
