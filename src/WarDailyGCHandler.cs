/// <summary>
/// Forwards daily-instance messages to DailyInstanceDataCenter and builds WarDailyEnd requests when
/// a daily instance ends. The three CG_ methods share one pattern: take the ID of
/// DailyInstanceDataCenter.curInstance, fill warDailyValue from the fight, and send the request.
/// curInstance must be set before any of them is called, because its ID is read without a null
/// check.
/// </summary>
public class WarDailyGCHandler
{
	public static void GC_WarDaily_ChallengeTimes( GC_WarDaily_ChallengeTimes_Msg msg )
	{
		// Challenge times and the wave info list are both read from the same message, in this
		// order.
		DailyInstanceDataCenter.ReceiveChallegeTimes( msg );
		DailyInstanceDataCenter.ReceiveWarDailyWaveInfoList(msg);
	}
		
	public static void GC_WarDaily_Challenge( GC_WarDaily_Challenge_Msg msg )
	{
		DailyInstanceDataCenter.RecevieChallege( msg );
	}
	
	public static void GC_WarDaily_Hero_In( GC_WarDaily_Hero_In_Msg msg )
	{
		DailyInstanceDataCenter.ReceiveHeroIn(msg);
	}

	public static void GC_WarDaily_Show_Hero( GC_WarDaily_Show_Hero_Msg msg )
	{
		DailyInstanceDataCenter.ReceiveShowHero(msg);
	}

	public static void GC_Update_WarDailyPvp( GC_Update_WarDailyPvp_Msg msg )
	{
		DailyInstanceDataCenter.UpdateWarDailyWaveInfoList(msg);
	}

	public static void CG_WarDaily_End_Kill()
	{
		WarDailyEnd _WarDailyEnd = new WarDailyEnd();

		_WarDailyEnd.warDailyId = DailyInstanceDataCenter.curInstance.ID;
		// Kill mode reports the count of dead monsters from WaveRecord.
		_WarDailyEnd.warDailyValue = WaveRecord.GetMonsterDead();
		
        WarDailyCGMessage.CG_WarDaily_End(_WarDailyEnd, true);
	}

    public static void CG_WarDaily_End_Boss(EnemyAI bossAi)
    {
        WarDailyEnd _WarDailyEnd = new WarDailyEnd();

        _WarDailyEnd.warDailyId = DailyInstanceDataCenter.curInstance.ID;
        // A null AI leaves warDailyValue unset, and the end request is still sent.
        if (null != bossAi)
        {
            // Remaining HP is truncated to int by the cast.
            _WarDailyEnd.warDailyValue = (int)bossAi.actorInfo.curHp;
        }

        WarDailyCGMessage.CG_WarDaily_End(_WarDailyEnd, true);
    }

    public static void CG_WarDaily_End_NPC(NpcAI npcAi)
    {
        WarDailyEnd _WarDailyEnd = new WarDailyEnd();

        _WarDailyEnd.warDailyId = DailyInstanceDataCenter.curInstance.ID;
        // As with the boss, a null NPC still sends the request without a value.
        if (null != npcAi)
        {
            _WarDailyEnd.warDailyValue = (int)npcAi.actorInfo.curHp;
        }

        WarDailyCGMessage.CG_WarDaily_End(_WarDailyEnd, true);
    }
}
