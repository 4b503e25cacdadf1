/// <summary>
/// Drives wave data and battle results for normal, elite and nightmare waves. Info messages fill
/// BattleFieldDataCenter, and update messages route single waves or first kills by the template's
/// isXtreme value (4 nightmare, 3 elite/special, 1 normal). GC_War_End sends results down the club,
/// highest-PVE or stage path. On the stage path it stores battleJieSuanMsg, drops a repeat for the
/// same waveId, and opens a settlement panel unless a win dialog is shown. CG_War_Report sends a
/// recorded WaveRecord.
/// </summary>
public class WarGCHandler
{
	public static void GC_War_Start( GC_War_Start_Msg msg )
	{
        Main.StartBattleScene(BattleType.NORMAL_BATTLE, msg.waveId);

		HeroDataCenter.SetHeroHelpList(msg.heroHelpInfoList);
	}

	public static void GC_War_Xtreme_Info( GC_War_Xtreme_Info_Msg msg )
	{
		BattleFieldDataCenter.SetSpecialBattleWaveInfo( msg.WaveInfoList );
		BattleFieldDataCenter.SetEliteWaveGiftInfo( msg.eliteWaveGiftList);
		BattleFieldDataCenter.SetEliteWaveFirstKillInfo( msg.warFirstKillInfoList );
		// The two flags pick the category: (true,false) here for elite, (false,true) for nightmare
		// and (false,false) for normal waves in GC_War_Info.
		BattleFieldDataCenter.UpdateMaxFightCountInfo(true, false, msg.maxWaveId, msg.fightNum );
	}

	public static void GC_UpdateWar_Xtreme_Info( GC_UpdateWar_Xtreme_Info_Msg msg )
	{
		BattleFieldDataCenter.UpdateSpecialBattleWaveInfo( msg.WaveInfoList );
	}

	public static void GC_UpdateEliteWar_Gift_Info( GC_UpdateEliteWar_Gift_Info_Msg msg )
	{
		BattleFieldDataCenter.UpdateEliteWaveGiftInfo( msg.eliteWaveGiftList );
	}

	public static void GC_War_HardWave_Info( GC_War_HardWave_Info_Msg msg )
	{
		BattleFieldDataCenter.SetNightmareBattleWaveInfo( msg.WaveInfoList );
		BattleFieldDataCenter.SetNightmareWaveGiftInfo( msg.hardWaveGiftList );
		BattleFieldDataCenter.SetNightmareFirstKillInfo( msg.warFirstKillInfoList );
		BattleFieldDataCenter.UpdateMaxFightCountInfo( false, true, msg.maxWaveId, msg.fightNum );
	}

	public static void GC_UpdateWar_HardWave_Info ( GC_UpdateWar_HardWave_Info_Msg msg )
	{
		BattleFieldDataCenter.UpdateNightmareBattleWaveInfo( msg.WaveInfoList );
	}

	public static void GC_UpdateHardWave_Gift_Info( GC_UpdateHardWave_Gift_Info_Msg msg )
	{
		BattleFieldDataCenter.UpdateNightmareWaveGiftInfo( msg.hardWaveGiftList );
	}

	public static void GC_War_End( GC_War_End_Msg msg )
	{
        // Runs for every war end, before the mode branches.
        BeginnersGuideLogic.IsRedundantBattleAccount(msg);

        // Any club mode hands the result to ClubBattleDataCenter, and stage wave data is left
        // untouched.
        if (Main.IsInClub() || Main.IsInClubBattle() || Main.IsInClubPveBattle() || Main.IsInClubPvpBattle())
        {
            ClubBattleDataCenter.ReceiveWarEnd(msg);
        }
        else if (Main.IsInWarHighestPveBattle())
        {
            WarhighestDataCenter.ReceiveWarEnd(msg);
        }
        else
        {
			// waveId 0 skips the wave update, but the rest of the stage path still runs.
			if( msg.waveId != 0 )
			{
				BattleFieldDataCenter.UpdateWaveInfo(msg);
			}

			// isFast 1 opens FbSaoDangResultpanel and bypasses both duplicate detection and
			// battleJieSuanMsg.
			if( msg.isFast == 1)
            {
				UIPanelManagerMainCity.GetInstance().OpenPanel("FbSaoDangResultpanel", new object[] { msg });
            }
            else{
				// A stored result with the same waveId means this end was already handled, so it
				// is logged and dropped. The slot is cleared once a settlement panel opens, which
				// lets a later battle on that wave through.
				if(BattleFieldDataCenter.battleJieSuanMsg != null && BattleFieldDataCenter.battleJieSuanMsg.waveId == msg.waveId)
                {
                    UnityEngine.Debug.LogError("GC_War_End has received!");
                    return;
                }
				// Stored even outside PVE battles, where no panel opens and the message stays set.
				BattleFieldDataCenter.battleJieSuanMsg = msg;
                if (Main.IsInPveBattle())
                {
                    //主线PVE显示结算，主线PVE播胜败剧情
                    bool hasDialog = false;
                    // Only a win (win == 1) with a battle level manager present fires the guide
                    // event and may open a win dialog, both keyed by Main.waveID.
                    if (BattleFieldDataCenter.battleJieSuanMsg.win == 1 && LevelManagerBattle.instance != null)
                    {
                        //新手引导
                        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.MissionCompleted, Main.waveID);
                        hasDialog = LevelManagerBattle.instance.TryOpenDialog(Main.waveID, EmDialogueType.battleWinDlg, -1);
                    }

                    // Without a dialog, NORMAL_BATTLE and DAILY_BATTLE each get their own panel
                    // and other types get none. The stored message is cleared in every case, but
                    // it stays set when a dialog was shown.
                    if (!hasDialog && LevelManagerBattle.instance != null)
                    {
						if(Main.battleType == BattleType.NORMAL_BATTLE)
						{
							UIPanelManagerBattle.GetInstance().OpenPanel("FbJieSuanUIpanel", new object[] { BattleFieldDataCenter.battleJieSuanMsg });
						}
						else if(Main.battleType == BattleType.DAILY_BATTLE)
						{	
							UIPanelManagerBattle.GetInstance().OpenPanel("DailyResultPanel", new object[] { BattleFieldDataCenter.battleJieSuanMsg });
						}		

						BattleFieldDataCenter.battleJieSuanMsg = null;
                    }
                }
			}
		}
	}
	
	public static void GC_War_Info( GC_War_Info_Msg msg )
	{
		BattleFieldDataCenter.SetBattleFieldLevelInfo(msg);
		BattleFieldDataCenter.UpdateMaxFightCountInfo(false, false, msg.maxWaveId, msg.fightNum);
	}

	public static void GC_War_Hero_In( GC_War_Hero_In_Msg msg )
	{
		BattleFieldDataCenter.ReceiveGCWarHeroIn(msg);
	}

	public static void GC_War_getReward( GC_War_getReward_Msg msg )
	{
		BattleFieldDataCenter.UpdateLevelStarAlreadyGetStateInfo(msg);
	}
	
	public static void GC_Reset_WaveInfo( GC_Reset_WaveInfo_Msg msg )
	{
		BattleFieldDataCenter.OnWaveReseted(msg.WaveInfo);
	}
	
	public static void GC_War_Report( GC_War_Report_Msg msg )
	{

	}

    public static void GC_Update_WavePvp(GC_Update_WavePvp_Msg msg)
    {
        // isXtreme 4 routes to nightmare and 3 to special; any other value treats the wave as
        // reset via OnWaveReseted.
        BattleNormalSetVO templateVo = BattleNormalSetVODataCenter.GetTemplateVO(msg.WaveInfo.waveId, true);
        if (templateVo.isXtreme == 4)
        {
            BattleFieldDataCenter.UpdateNightmareBattleWaveInfoSingle(msg.WaveInfo, true);
        }
        else if (templateVo.isXtreme == 3)
        {
            BattleFieldDataCenter.UpdateSpecialBattleWaveInfoSingle(msg.WaveInfo,true);
        }
        else
        {
            BattleFieldDataCenter.OnWaveReseted(msg.WaveInfo);
        }
        
    }

    public static void GC_UpdateFirstKill_Info(GC_UpdateFirstKill_Info_Msg msg)
    {
		// Each entry is routed on its own, and entries whose template is missing or whose isXtreme
		// is not 1, 3 or 4 are skipped.
		foreach(WarFirstKillInfo warFirstKillInfo in msg.warFirstKillInfoList)
        {
			BattleNormalSetVO templateVo = BattleNormalSetVODataCenter.GetTemplateVO(warFirstKillInfo.waveId, true);
            if (templateVo != null)
            {
                if (templateVo.isXtreme == 4)
                {
					BattleFieldDataCenter.UpdateNightmareFirstKillInfo(warFirstKillInfo);
                }
                if (templateVo.isXtreme == 3)
                {
					BattleFieldDataCenter.UpdateEliteFirstKillInfo(warFirstKillInfo);
                }
                if (templateVo.isXtreme == 1)
                {
					BattleFieldDataCenter.UpdateNormalFirstKillInfo(warFirstKillInfo);
                }
            }
        }
    }

    public static void GC_UpdateMaxWaveCount_Info(GC_UpdateMaxWaveCount_Info_Msg msg)
    {
        BattleNormalSetVO templateVo = BattleNormalSetVODataCenter.GetTemplateVO(msg.maxWaveId, true);
        if (templateVo != null)
        {
			// The category flags come from the template, for example isXtreme 3 gives
			// (true,false), 4 gives (false,true) and anything else (false,false).
			BattleFieldDataCenter.UpdateMaxFightCountInfo(templateVo.isXtreme == 3,templateVo.isXtreme == 4, msg.maxWaveId, msg.fightNum);
        }
    }

    public static void CG_War_Report(WaveRecord wr)
    {
        // A null record sends nothing.
        if (wr == null)
        {
            return;
        }
        string md5 = "123456Test";
        WarCGMessage.CG_War_Report( wr.ep, md5, wr.warReportInfo, wr.warReportUser, wr.warReportHero, wr.warReportHeroCall, wr.warReportMonster, wr.warReportInteractSkill, true );
    }
}
