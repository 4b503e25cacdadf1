/*
 * Holds one timed status effect on an actor. InitBuffInfo binds it to the source skill effect, its
 * template and the target. AddBuff, which also runs when the same buff is reapplied, resets the
 * timer and raises the stack count. Each frame UpdateBuff uses startTime, interval and amount to
 * decide whether ProcessBuff fires; ProcessBuff then rewrites a stat from actorInfoBackUp, heals
 * or hurts, or applies a control state. Clear undoes the stat change through RestoreBuff and stops
 * the visual, leaving the object ready to be pooled and reinitialised.
 */
using UnityEngine;

public class BuffInfo
{
    public BuffTemplateVO buffTempVO;//配置表对象
    private ActorAIBase myActor;

    private bool isActive;//Buff状态是否有效
    /// <summary>
    /// Seconds since the last AddBuff; it advances only while interval is non-zero.
    /// </summary>
    private float buffTime;//Buff时间计数
    private float startTime;//多次生效时间点
    private float interval;//生效间隔
    /// <summary>
    /// Incremented by both ProcessBuff and ConsumeBuff, and reset to 0 by AddBuff; UpdateBuff
    /// derives the next due time from it.
    /// </summary>
    public int buffCount;//生效次数
    /// <summary>
    /// Runs from 1 up to buffTempVO.stack; every value getter multiplies both the percent and the
    /// flat value by it.
    /// </summary>
    public int stackNum;//增益叠加数
    private bool isAdditionEffect;//是否是额外增加的概率触发Buff
    public SkillEffectAI skillEffectAISource;
    private SkillEffectAI skillEffectAI;
    private EffectData buffEffect;
    /// <summary>
    /// Captured once in InitBuffInfo; reapplying through AddBuff keeps the old value.
    /// </summary>
    float baseAttack = 0f;//攻击力基值

    /// <summary>
    /// Last layer given to UpdateLayer, so the effect is only moved when the layer index changes.
    /// </summary>
    private int layerNow;//层级
    
    public WarReportBuff report;
    /// <summary>
    /// Cleared after the first missing-report error so each instance logs it once; InitBuffInfo
    /// does not reset it, so it stays cleared when a pooled object is reused.
    /// </summary>
    private bool reportIsNull = true;

    public BuffInfo()
    {
    }

    /// <summary>
    /// 初始化Buff状态
    /// </summary>
    public void InitBuffInfo(SkillEffectAI seAI, BuffTemplateVO buffVO, ActorAIBase curActor)
    {
        skillEffectAISource = seAI;
        buffTempVO = buffVO;
        myActor = curActor;

        // A pooled object arriving here should already have skillEffectAI nulled by Clear; the log
        // flags a reuse without Clear, and the stale effect is dropped so SkillEffect buffs build
        // a fresh one.
        if (skillEffectAI != null) {
            Debug.LogError("InitBuffInfo: skillEffectAI != null");
            skillEffectAI = null;
        }

        // With a configured percent or flat value, the raw caster attack is the base. Otherwise
        // the attack first goes through the target's CalculateModifiedDamage with the skill's
        // attack property. Both paths truncate attack to int.
        if (buffTempVO.percentValue > 0 || buffTempVO.numberValue > 0) {
            baseAttack = (int)skillEffectAISource.myActor.actorInfo.attack;
        } else {
            baseAttack = myActor.CalculateModifiedDamage((int)skillEffectAISource.myActor.actorInfo.attack, skillEffectAISource.attackProperty);
        }

        // Template times are converted once here; UpdateBuff compares buffTime against these
        // converted values.
        startTime = StaticDataCenter.GetTime(buffTempVO.startTime);
        interval = StaticDataCenter.GetTime(buffTempVO.interval);
        stackNum = 0;
        layerNow = 0;
        // The per-application reset lives in AddBuff, which takes stackNum from 0 to 1.
        AddBuff();
    }

    public void AddBuff()
    {
        // Finds or creates the report entry for this buff id under the source skill's report.
        report = WaveRecord.GetBuff(skillEffectAISource.reportSkill, buffTempVO.buffId);
        ReportType((short)buffTempVO.type);
        isActive = true;
        buffCount = 0;
        buffTime = 0;
        // Reapplying adds one stack up to the template cap; with stack 3, repeated applications
        // give 1, 2, 3, 3. The timer and fire count restart on every call.
        if (stackNum < buffTempVO.stack) {
            stackNum ++;
        }
    }

    public void Clear()
    {
        if (buffEffect) {
            buffEffect.Stop();
            buffEffect = null;
        }
        // The end effect plays only while a battle is running.
        if (buffTempVO.showEndId > 0 && Main.IsInBattle()) {
            EffectController.PlayEffect(buffTempVO.showEndId, myActor, EffectPlayType.RELEASE);
        }
        // Stat changes must be undone before the object goes back to the pool; RestoreBuff writes
        // the backup values back.
        RestoreBuff();
        skillEffectAI = null;
        isActive = false;
    }

    public bool ConsumeBuff()
    {
        // Returns false once the count reaches amount, and BuffManager.ConsumeOneBuff then removes
        // the buff. With amount 2, the first call returns true (1 < 2) and the second returns
        // false (2 < 2).
        buffCount ++;
        return buffCount < buffTempVO.amount;
    }

    public void UpdateLayer(int layer)
    {
        if (layerNow != layer) {
            layerNow = layer;
            buffEffect.transform.localPosition += Vector3.forward * layer;
        }
    }

    /// <summary>
    /// Returns false only when an interval buff has used up its amount, which tells BuffManager to
    /// remove it; inactive buffs and all other cases return true.
    /// </summary>
    public bool UpdateBuff(int layer)
    {
        if (isActive) {
            // Zero interval means a single application: it fires only while buffCount is 0, and
            // the increment in ProcessBuff stops later frames from firing. buffTime is not
            // advanced in this branch.
            if (interval == 0) {
                if (buffCount == 0 && buffTime >= startTime) {
                    if (buffTempVO.showId > 0 && buffEffect == null) {
                        buffEffect = EffectController.PlayEffect(buffTempVO.showId, myActor, EffectPlayType.RELEASE);
                    }
                    ProcessBuff();
                }
            } else {
                buffTime += Time.deltaTime;                
                
                // Because each ProcessBuff raises buffCount, fires are due at startTime, startTime
                // + interval, startTime + 2 × interval and so on. With startTime 1 and interval 2,
                // fires come 1, 3 and 5 seconds after the last AddBuff.
                if (buffTime >= startTime + buffCount * interval) {
                    // amount 0 means no limit; otherwise, once buffCount reaches amount, the next
                    // due time ends the buff by returning false.
                    if (buffTempVO.amount == 0 || buffTempVO.amount > buffCount) {
                        // The looping show effect starts only on the first fire, not on every
                        // tick.
                        if (buffCount == 0 && buffTempVO.showId > 0 && buffEffect == null) {
                            buffEffect = EffectController.PlayEffect(buffTempVO.showId, myActor, EffectPlayType.RELEASE);
                        }
                        ProcessBuff();
                    } else {
                        return false;
                    }
                }
            }
            if (buffEffect != null) {
                UpdateLayer(layer);
            }
        }
        return true;
    }

    public float GetPercentValue(float baseValue)
    {
        // The percent part scales baseValue and numberValue adds a flat amount per stack; with
        // numberValue 5 and stackNum 3 the flat part is 15. The result replaces baseValue rather
        // than adding to it.
        return baseValue * StaticDataCenter.GetPercent(buffTempVO.percentValue * stackNum) + buffTempVO.numberValue * stackNum;
    }

    public long GetModifyPercentValue(float baseValue)
    {
        // The percent is added on top of the full base, so zero percent and zero flat value return
        // the base unchanged; the cast to long drops any fraction.
        return (long)(baseValue * (1 + (StaticDataCenter.GetPercent(buffTempVO.percentValue * stackNum))) +
            buffTempVO.numberValue * stackNum);
    }

    /// <summary>
    /// Same formula for integer stats; the multiply is done in float before truncation.
    /// </summary>
    public long GetModifyPercentValue(long baseValue)
    {
        return (long)(baseValue * (1 + (StaticDataCenter.GetPercent(buffTempVO.percentValue * stackNum))) +
            buffTempVO.numberValue * stackNum);
    }

    public float GetPercent()
    {
        return StaticDataCenter.GetPercent(buffTempVO.percentValue * stackNum);
    }

    public int GetNumber()
    {
        return buffTempVO.numberValue * stackNum;
    }

    /// <summary>
    /// Incoming damage is run through the percent and flat values, then dealt to the given actor
    /// through its CalculateBuffDamage with this buff as the source.
    /// </summary>
    public float ProcessCounterAttack(ActorAIBase actorTarget, float damage)
    {
        damage = GetPercentValue(damage);
        return actorTarget.CalculateBuffDamage(this, damage);
    }

    void ProcessBuff()
    {
        // Every fire is counted in the report before the effect is applied, whatever the type.
        ReportBuff();
        switch ((BuffType)buffTempVO.type) {
            case BuffType.CurHP:
                // Per-tick heal or damage from the captured caster attack. A positive result heals
                // the holder; a negative one is made positive and dealt as damage.
                float hurt = GetPercentValue(baseAttack);
                if (hurt > 0) {
                    hurt = myActor.CalculateBuffCure(this, hurt);
                } else {
                    hurt = myActor.CalculateBuffDamage(this, -hurt);
                }
                break;
            case BuffType.MaxHP:
                // Stats are always rebuilt from actorInfoBackUp rather than the current value, so
                // repeated ticks do not compound; only the stack count changes the size.
                myActor.actorInfo.maxHp = (SafeLong)GetModifyPercentValue((long)myActor.actorInfoBackUp.maxHp);
                break;
            case BuffType.MoveSpeed:
                myActor.actorInfo.moveSpeed = GetModifyPercentValue(myActor.actorInfoBackUp.moveSpeed);
                break;
            case BuffType.Attack:
                myActor.actorInfo.attack = (SafeInt)(int)GetModifyPercentValue((int)myActor.actorInfoBackUp.attack);
                break;
            case BuffType.AttackSpeed:
                // Works on attack rate, the inverse of the cooldown. A backup cooldown of 2 with
                // percent 0.5 gives a rate of 0.5 × 1.5 = 0.75, so the new cooldown is about 1.33.
                myActor.actorInfo.attackCd = 1 / ((1 / myActor.actorInfoBackUp.attackCd) * (1 + GetPercent()));
                break;
            case BuffType.AttackRange:
                myActor.actorInfo.range = (SafeInt)(int)GetModifyPercentValue((int)myActor.actorInfoBackUp.range);
                break;
            case BuffType.Armor:
                myActor.actorInfo.armor = (SafeInt)(int)GetModifyPercentValue((int)myActor.actorInfoBackUp.armor);
                break;
            case BuffType.MagicDef:
                myActor.actorInfo.magicResistance = (SafeInt)(int)GetModifyPercentValue((int)myActor.actorInfoBackUp.magicResistance);
                break;
            case BuffType.Hit:
                // For these stats the converted percent is added straight to the backup integer,
                // and the sum is truncated back to int.
                myActor.actorInfo.hit = (SafeInt)(int)((int)myActor.actorInfoBackUp.hit + GetPercent());
                break;
            case BuffType.Dodge:
                myActor.actorInfo.dodge = (SafeInt)(int)((int)myActor.actorInfoBackUp.dodge + GetPercent());
                break;
            case BuffType.Crit:
                myActor.actorInfo.crit = (SafeInt)(int)((int)myActor.actorInfoBackUp.crit + GetPercent());
                break;
            case BuffType.CritDamage:
                myActor.actorInfo.critDamage = (SafeInt)(int)((int)myActor.actorInfoBackUp.critDamage + GetPercent());
                break;
            case BuffType.Toughness:
                myActor.actorInfo.tenacity = (SafeInt)(int)((int)myActor.actorInfoBackUp.tenacity + GetPercent());
                break;
            case BuffType.Parry:
                myActor.actorInfo.block = (SafeInt)(int)((int)myActor.actorInfoBackUp.block + GetPercent());
                break;
            case BuffType.Storm:
                myActor.actorInfo.storm = (SafeInt)(int)((int)myActor.actorInfoBackUp.storm + GetPercent());
                break;
            case BuffType.Dizziness:
                // The tick interval doubles as the stun duration; an unavailable actor is skipped.
                if (myActor != null && myActor.IsAvaliable()) {
                    myActor.BeDizziness(interval);
                }
                break;
            case BuffType.Silence:
                myActor.BeSilence(interval);
                break;
            case BuffType.ChangeSkillCd:
                // Skills tick their cooldown at 1/(1+percent), so a percent of 0.25 gives 0.8;
                // RestoreBuff sets it back to 1.
                myActor.skillAI.ChangeCDSpeed(1 / (1 + GetPercent()));
                break;
            case BuffType.Confusion:
                myActor.ChangeState(ActorStatus.Confusion);
                break;
            case BuffType.Temptation:
                myActor.BeTempted(interval + 10);
                break;
            case BuffType.Banish:
                myActor.ChangeState(ActorStatus.Idle);
                myActor.SetInvisible(true, interval + 10);// 防止出现永久隐身，设置一个稍长一点的时间
                break;
            case BuffType.SkillEffect:
                // For SkillEffect buffs, numberValue is a skill-effect template id, not an amount.
                // The effect is built on the first tick with the original caster and skill data,
                // then reused on later ticks until Clear drops it.
                if (skillEffectAI == null) {
                    skillEffectAI = new SkillEffectAI(SkillType.Buff, true);
                    SkillEffectTemplateVO sev = SkillEffectTemplateVODataCenter.GetTemplateVO(buffTempVO.numberValue, true);
                    skillEffectAI.InitSkillEffect(sev, skillEffectAISource.myActor, skillEffectAISource.skillTempVO, skillEffectAISource.skillCtrlTempVO);
                }
                skillEffectAI.ActiveBuffSkillEffect(skillEffectAISource.reportSkill);
                break;

        }
        // This increment advances UpdateBuff's next due time and stops single-fire buffs from
        // firing again.
        buffCount ++;
    }

    void RestoreBuff()
    {
        // CurHP, Dizziness, Silence and SkillEffect have no case here. Each listed stat is set
        // back to its full backup value rather than reduced by this buff's share.
        switch ((BuffType)buffTempVO.type) {
            case BuffType.MaxHP:
                myActor.actorInfo.maxHp = myActor.actorInfoBackUp.maxHp;
                break;
            case BuffType.MoveSpeed:
                myActor.actorInfo.moveSpeed = myActor.actorInfoBackUp.moveSpeed;
                break;
            case BuffType.Attack:
                myActor.actorInfo.attack = (SafeInt)myActor.actorInfoBackUp.attack;
                break;
            case BuffType.AttackSpeed:
                myActor.actorInfo.attackCd = myActor.actorInfoBackUp.attackCd;
                break;
            case BuffType.AttackRange:
                myActor.actorInfo.range = myActor.actorInfoBackUp.range;
                break;
            case BuffType.Armor:
                myActor.actorInfo.armor = myActor.actorInfoBackUp.armor;
                break;
            case BuffType.MagicDef:
                myActor.actorInfo.magicResistance = myActor.actorInfoBackUp.magicResistance;
                break;
            case BuffType.Hit:
                myActor.actorInfo.hit = myActor.actorInfoBackUp.hit;
                break;
            case BuffType.Dodge:
                myActor.actorInfo.dodge = myActor.actorInfoBackUp.dodge;
                break;
            case BuffType.Crit:
                myActor.actorInfo.crit = myActor.actorInfoBackUp.crit;
                break;
            case BuffType.CritDamage:
                myActor.actorInfo.critDamage = myActor.actorInfoBackUp.critDamage;
                break;
            case BuffType.Toughness:
                myActor.actorInfo.tenacity = myActor.actorInfoBackUp.tenacity;
                break;
            case BuffType.Parry:
                myActor.actorInfo.block = myActor.actorInfoBackUp.block;
                break;
            case BuffType.Storm:
                myActor.actorInfo.storm = myActor.actorInfoBackUp.storm;
                break;
            case BuffType.ChangeSkillCd:
                myActor.skillAI.ChangeCDSpeed(1);
                break;
            case BuffType.Confusion:
                if (myActor.IsAlive()) {
                    myActor.ChangeState(ActorStatus.AssaultBack);
                }
                break;
            case BuffType.Temptation:
                myActor.BeTempted(0);
                break;
            case BuffType.Banish:
                // Banish ends by making the actor visible again; a living actor then returns to
                // AttackIdle.
                myActor.SetInvisible(false, 30);
                if (myActor.IsAlive()) {
                    myActor.ChangeState(ActorStatus.AttackIdle);
                }
                break;
        }
    }

    /// <summary>
    /// Builds tooltip text from a template alone, so stackNum is not applied. Only CurHP produces
    /// text, showing the total over amount ticks: attack 100, a percent that converts to 0.1 and
    /// number 5 give 15 per tick and 45 for amount 3. A value of 0 falls into the damage text.
    /// </summary>
    public static string BuffTip(BuffTemplateVO temp, int attack)
    {
        float percent = StaticDataCenter.GetPercent(temp.percentValue);
        int number = temp.numberValue;
        int value;
        
        switch ((BuffType)temp.type) {
            case BuffType.CurHP:
                value = (int)(attack * percent + number);
                if (value > 0) {
                    return StormLocalization.Get("pve_cure_overtime") + value * temp.amount;
                } else {
                    return StormLocalization.Get("pve_damage_overtime") + value * temp.amount;
                }
            default:
                return string.Empty;
        }
    }

    public void ReportType(short type)
    {
        // A missing report is logged at most once per instance and otherwise ignored; every Report
        // method repeats this guard.
        if (report == null) {
            if (reportIsNull) {
                reportIsNull = false;
                Debug.LogError("report == null");
            }
            return;
        }
        report.type = type;
    }
    
    public void ReportBuff()
    {
        if (report == null) {
            if (reportIsNull) {
                reportIsNull = false;
                Debug.LogError("report == null");
            }
            return;
        }
        
        report.buffCount ++;
    }
    
    public void ReportHit(int value)
    {
        if (report == null) {
            if (reportIsNull) {
                reportIsNull = false;
                Debug.LogError("report == null");
            }
            return;
        }
        
        report.hitCount ++;
        // Hits subtract from totalValue and cures add to it, so totalValue is a net figure for
        // this buff.
        report.totalValue -= value;
    }
    
    public void ReportCure(int value)
    {
        if (report == null) {
            if (reportIsNull) {
                reportIsNull = false;
                Debug.LogError("report == null");
            }
            return;
        }
        
        report.hitCount ++;
        report.totalValue += value;
    }
    
    /// <summary>
    /// Counts a hit without changing totalValue.
    /// </summary>
    public void ReportHit()
    {
        if (report == null) {
            if (reportIsNull) {
                reportIsNull = false;
                Debug.LogError("report == null");
            }
            return;
        }
        
        report.hitCount ++;
    }
}
