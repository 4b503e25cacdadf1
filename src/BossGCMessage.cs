/// <summary>
/// Decodes boss replies for BossGCHandler. CollectObservers registers five ids. Each reader reads
/// its message and forwards it when MUtils.ShowGCMessageError returns false for the feedback, and
/// drops it otherwise.
/// </summary>
public class BossGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        // Ids 10301, 10303, 10305 and 10308 answer the requests 10300, 10302, 10304 and 10307.
        Register(10301, GC_Get_BossList);
        Register(10303, GC_Get_BossRanking);
        Register(10305, GC_Boss_battle);
        // The battle reward, 10306, has no request of its own in BossCGMessage. Its id sits
        // between the battle reply (10305) and the buy-count reply (10308).
        Register(10306, GC_Boss_battle_reward);
        Register(10308, GC_Buy_BattleCount);
    }

    public void GC_Get_BossList(MsgReader reader)
    {
        GC_Get_BossList_Msg resp = new GC_Get_BossList_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            BossGCHandler.GC_Get_BossList(resp);
        }

    }

    public void GC_Get_BossRanking(MsgReader reader)
    {
        GC_Get_BossRanking_Msg resp = new GC_Get_BossRanking_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            BossGCHandler.GC_Get_BossRanking(resp);
        }

    }

    public void GC_Boss_battle(MsgReader reader)
    {
        GC_Boss_battle_Msg resp = new GC_Boss_battle_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            BossGCHandler.GC_Boss_battle(resp);
        }

    }

    public void GC_Boss_battle_reward(MsgReader reader)
    {
        GC_Boss_battle_reward_Msg resp = new GC_Boss_battle_reward_Msg();
        resp.Read(reader);
        // A reward with failing feedback is dropped, so BossGCHandler gets no reward call for it.
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            BossGCHandler.GC_Boss_battle_reward(resp);
        }

    }

    public void GC_Buy_BattleCount(MsgReader reader)
    {
        GC_Buy_BattleCount_Msg resp = new GC_Buy_BattleCount_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            BossGCHandler.GC_Buy_BattleCount(resp);
        }

    }
}
