/// <summary>
/// Builds boss requests. Each gets a writer for its id, writes its argument if it has one, adds a
/// zero short and sends with needWait. Their replies are registered one id higher in BossGCMessage.
/// </summary>
public class BossCGMessage : CGMessage
{
    public static void CG_Get_BossList(bool needWait = true)
    {
        msgWriter = ObtainWriter(10300);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_BossRanking(int ranktype, bool needWait = true)
    {
        msgWriter = ObtainWriter(10302);
        // ranktype is sent as a raw int without any range check.
        msgWriter.writeInt(ranktype);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Boss_battle(long key, bool needWait = true)
    {
        msgWriter = ObtainWriter(10304);
        msgWriter.writeLong(key);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Buy_BattleCount(bool needWait = true)
    {
        msgWriter = ObtainWriter(10307);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
