/*
 * Collects the battle report for one wave in a single shared instance. Init creates the instance
 * on first use and resets it for each wave. The Get methods find or create entries for heroes,
 * summons, monsters and skills. BattleEnd finalises times and averages and stops recording.
 * Helpers that touch the shared lists go through instance, so Init must run first; isRecording
 * guards only BattleEnd.
 */
using UnityEngine;
using System.Collections.Generic;

public class WaveRecord
{
    public long ep;
    public static bool isRecording;
    public static WaveRecord instance;

    public WarReportInfo warReportInfo = new WarReportInfo();
    public WarReportUser warReportUser = new WarReportUser();
    public List<WarReportHero> warReportHero = new List<WarReportHero>();
    public List<WarReportMonster> warReportHeroCall = new List<WarReportMonster>();
    public List<WarReportMonster> warReportMonster = new List<WarReportMonster>();
    public List<WarReportSkill> warReportInteractSkill = new List<WarReportSkill>();

    public static void Init(int levelID, int waveId)
    {
        if (instance == null) {
            instance = new WaveRecord();
        }
        instance.InitData(levelID, waveId);
    }

    public void InitData(int levelId, int waveId)
    {
        isRecording = true;
        ep = 0;

        // The report code keeps counting across waves because the instance is reused; the other
        // fields listed here are reset.
        warReportInfo.warReoprtCode ++;
        warReportInfo.roleUid = RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
        warReportInfo.levelId = levelId;
        warReportInfo.waveId = waveId;
        warReportInfo.battleTime = 0;
        warReportInfo.realBattleTime = 0;

        warReportUser.cs = 0;
        warReportUser.ct = 0;
        warReportUser.ds = 0;
        warReportUser.dt = 0;

        warReportHero.Clear();
        warReportHeroCall.Clear();
        warReportMonster.Clear();
        warReportInteractSkill.Clear();
    }

    public static void BattleEnd(int time, int unscaledTime, long heart)
    {
        if (!isRecording) {
            return;
        }

        // Times are stored in a short as tenths of a second through GetShortTime.
        instance.warReportInfo.battleTime = GetShortTime(StaticDataCenter.GetTime(time));
        instance.warReportInfo.realBattleTime = GetShortTime(StaticDataCenter.GetTime(unscaledTime));

        if (heart < 0)
            heart = 0;
        instance.ep = heart;

        // ta is divided by monsterCount to give a per-entry average. Entries with no counted
        // monsters get tl, ta and ts zeroed, which also replaces the short.MaxValue start of ts.
        foreach (WarReportMonster wr in instance.warReportHeroCall) {
            if (wr.monsterCount == 0) {
                wr.tl = wr.ta = wr.ts = 0;
            } else {
                wr.ta /= wr.monsterCount;
            }
        }
        foreach (WarReportMonster wr in instance.warReportMonster) {
            if (wr.monsterCount == 0) {
                wr.tl = wr.ta = wr.ts = 0;
            } else {
                wr.ta /= wr.monsterCount;
            }
        }

        // Clearing the flag turns a second BattleEnd for the same wave into a no-op, so averages
        // are not divided twice.
        isRecording = false;
    }

    public static void CastSkill(bool isDrag, bool isSuccess)
    {
        // dt and ct count every attempt, while ds and cs count only the successful ones, kept
        // apart for drag and non-drag casts.
        if (isDrag) {
            if (isSuccess) {
                instance.warReportUser.ds ++;
            }
            instance.warReportUser.dt ++;
        } else {
            if (isSuccess) {
                instance.warReportUser.cs ++;
            }
            instance.warReportUser.ct ++;
        }
    }

    public static WarReportSkill GetSkill(WarReportActor report, int skillId)
    {
        WarReportSkill ws = null;
        // With a null report, a fresh entry is returned but not stored anywhere.
        if (report != null) {
            foreach (WarReportSkill w in report.reportSkillList) {
                if (w.skillId == skillId) {
                    ws = w;
                    break;
                }
            }
        }

        if (ws == null) {
            ws = new WarReportSkill();
            ws.skillId = skillId;
            if (report != null) {
                report.reportSkillList.Add(ws);
            }
        }

        return ws;
    }

    public static WarReportSkillEffect GetSkillEffect(WarReportSkill reportSkill, int skillEffectId)
    {
        WarReportSkillEffect wr = null;
        // Find-or-create keyed on skillEffectId; reportSkill must not be null.
        foreach (WarReportSkillEffect w in reportSkill.reportSkillEffectList) {
            if (w.skillEffectId == skillEffectId) {
                wr = w;
                break;
            }
        }

        if (wr == null) {
            wr = new WarReportSkillEffect();
            wr.skillEffectId = skillEffectId;
            reportSkill.reportSkillEffectList.Add(wr);
        }

        return wr;
    }

    public static WarReportBuff GetBuff(WarReportSkill reportSkill, int buffId)
    {
        WarReportBuff wr = null;
        foreach (WarReportBuff w in reportSkill.reportBuffList) {
            if (w.buffId == buffId) {
                wr = w;
                break;
            }
        }
        
        if (wr == null) {
            wr = new WarReportBuff();
            wr.buffId = buffId;
            reportSkill.reportBuffList.Add(wr);
        }
        
        return wr;
    }

    public static WarReportSkill GetInteractSkill(int skillId)
    {
        WarReportSkill wr = null;
        foreach (WarReportSkill w in instance.warReportInteractSkill) {
            if (w.skillId == skillId) {
                wr = w;
                break;
            }
        }
        
        if (wr == null) {
            wr = new WarReportSkill();
            wr.skillId = skillId;
            instance.warReportInteractSkill.Add(wr);
        }
        
        return wr;
    }

    public static short GetShortTime(float time)
    {
        // Converts seconds to tenths, capped at 30000 so the short cast stays in range: 12.34
        // becomes 123 and 4000 becomes 30000.
        time *= 10;
        if (time > 30000) {
            time = 30000;
        }

        return (short)time;
    }

    public static int GetMonsterDead()
    {
        int die = 0;
        foreach(WarReportMonster w in instance.warReportMonster)
        {
            die += w.reportActor.dieCount;
        }
        return die;
    }

    public static WarReportHero GetHero(long roleKey, int heroId)
    {
        foreach (WarReportHero rh in instance.warReportHero)
        {
            // Keyed on both roleKey and heroId, so the same hero owned by two roles gets separate
            // entries.
            if (rh.heroId == heroId && rh.roleKey == roleKey)
            {
                return rh;
            }
        }

        WarReportHero nRh = new WarReportHero();
        nRh.roleKey = roleKey;
        nRh.heroId = heroId;
        instance.warReportHero.Add(nRh);
        return nRh;
    }

    public static void RemoveHero(WarReportHero wr)
    {
        instance.warReportHero.Remove(wr);
    }

    public static WarReportMonster GetSummon(int monsterId)
    {
        foreach (WarReportMonster rm in instance.warReportHeroCall)
        {
            if (rm.monsterId == monsterId)
            {
                return rm;
            }
        }

        WarReportMonster nRm = new WarReportMonster();
        nRm.monsterId = monsterId;
        // ts starts at short.MaxValue; BattleEnd zeroes it if no monster was counted.
        nRm.ts = short.MaxValue;
        instance.warReportHeroCall.Add(nRm);
        return nRm;
    }

    public static WarReportMonster GetMonster(int monsterId)
    {
        foreach (WarReportMonster rm in instance.warReportMonster)
        {
            if (rm.monsterId == monsterId)
            {
                return rm;
            }
        }

        WarReportMonster nRm = new WarReportMonster();
        nRm.monsterId = monsterId;
        nRm.ts = short.MaxValue;
        instance.warReportMonster.Add(nRm);

        // An id of 0 is still recorded; it is only logged.
        if (monsterId == 0) {
            Debug.LogError("MosterID = 0");
        }
        return nRm;
    }

    /// <summary>
    /// The same lookup as GetInteractSkill on the same list.
    /// </summary>
    public static WarReportSkill GetSkill(int skillId)
    {
        foreach (WarReportSkill ws in instance.warReportInteractSkill)
        {
            if (ws.skillId == skillId)
            {
                return ws;
            }
        }

        WarReportSkill nWs = new WarReportSkill();
        nWs.skillId = skillId;
        instance.warReportInteractSkill.Add(nWs);
        return nWs;
    }
}
