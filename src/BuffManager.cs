/*
 * Keeps one actor's buffs in a list ordered from oldest to newest and recycles finished BuffInfo
 * objects through a pool shared by all managers. AddBuff either refreshes an existing buff with
 * the same id, moving it to the end, or takes a pooled instance and initialises it.
 * UpdateBuffEffect ticks the buffs each frame and removes any whose UpdateBuff returns false.
 * Query methods let combat code consume charges, trigger counter attacks and scale incoming
 * damage.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuffManager
{
    [HideInInspector]
    public ActorAIBase myActor;

    public List<BuffInfo> buffInfoList = new List<BuffInfo>();//Buff列表
    /// <summary>
    /// Static, so every actor shares one pool; RemoveBuff and ClearBuff clear a buff before adding
    /// it here.
    /// </summary>
    public static List<BuffInfo> buffCaches = new List<BuffInfo>();//Buff缓存池

    public void InitBuffMgr(ActorAIBase curActor)
    {
        myActor = curActor;
        ClearBuff();
    }

    public void UpdateBuffEffect()
    {
        int layer = 0;
        // Walks backwards so removals during the loop do not skip entries, and the newest buff
        // gets layer 0; the upper-bound check keeps i valid if the list shrank.
        for (int i = buffInfoList.Count - 1; i >= 0 && i < buffInfoList.Count; i--) {
            if (!buffInfoList[i].UpdateBuff(layer)) {
                RemoveBuff(buffInfoList[i]);
            }
            layer ++;
        }
    }

    /// <summary>
    /// 新增Buff
    /// </summary>
    public BuffInfo CreateBuff()
    {
        BuffInfo bi;
        if (buffCaches.Count > 0) {
            bi = buffCaches[0];
            buffCaches.Remove(bi);
            buffInfoList.Add(bi);
        } else {
            bi = new BuffInfo();
            buffInfoList.Add(bi);
        }
        return bi;
    }

    /// <summary>
    /// 清空所有Buff
    /// </summary>
    public void ClearBuff()
    {
        foreach (BuffInfo bi in buffInfoList) {
            bi.Clear();
            buffCaches.Add(bi);
        }
        buffInfoList.Clear();
    }

    /// <summary>
    /// 移除Buff
    /// </summary>
    public void RemoveBuff(BuffInfo bi)
    {
        bi.Clear();
        buffCaches.Add(bi);
        buffInfoList.Remove(bi);
    }

    public void AddBuff(SkillEffectAI seAI)
    {
        if (myActor == null || !myActor.IsAvaliable()) {
            return;
        }

        // While this actor is tempted, buffs cast by camp heroes are ignored.
        if (myActor.isTempted > 0 && seAI.myActor.isCampHero) {
            return;
        }
        int buffId = seAI.skillEffectTempVO.buffId;
        BuffTemplateVO bt = BuffTemplateVODataCenter.GetTemplateVO(buffId, true);
        if (bt != null) {
            if (myActor.isBoss && bt.bossImmune == 1) {
                return;
            }
            bool ishas = false;//是否已有该Buff

            for (int i = 0; i < buffInfoList.Count; i++) {
                // Convert buffs never merge, so each application gets its own instance. Any other
                // id refreshes the existing entry and moves it to the end, where it counts as
                // newest.
                if(bt.type != (int)BuffType.Convert && buffInfoList[i].buffTempVO.buffId == buffId) {
                    ishas = true;
                    BuffInfo bio = buffInfoList[i];
                    buffInfoList.RemoveAt(i);
                    buffInfoList.Add(bio);
                    bio.AddBuff();
                    break;
                }
            }
            
            if (!ishas) {
                BuffInfo bi = CreateBuff();
                bi.InitBuffInfo(seAI, bt, myActor);
            }
        }
    }

    /// <summary>
    /// 是否有Buff
    /// </summary>
    /// <returns>所有叠加数,没有返回0</returns>
    public int HasBuff(int buffId)
    {
        for (int i = 0; i < buffInfoList.Count; i++) {
            if (buffInfoList[i].buffTempVO.buffId == buffId) {
                // Only the first entry with the id is read, although Convert buffs can have
                // several.
                return buffInfoList[i].stackNum;
            }
        }
        return 0;
    }

    /// <summary>
    /// 消耗一次Buff
    /// </summary>
    /// <returns><c>true</c>,目标带有Buff类型，<c>false</c>,目标不带Buff类型.</returns>
    public bool ConsumeOneBuff(int buffType)
    {
        for (int i = 0; i < buffInfoList.Count; i++) {
            if (buffInfoList[i].buffTempVO.type == buffType) {
                // Only the first buff of the given type loses a charge; it is removed once
                // ConsumeBuff reports none left.
                if (!buffInfoList[i].ConsumeBuff()) {
                    RemoveBuff(buffInfoList[i]);
                }
                return true;
            }
        }
        return false;
    }

    public void CheckCounterAttack(ActorAIBase actor, float damage)
    {
        for (int i = 0; i < buffInfoList.Count; i++) {
            if (buffInfoList[i].buffTempVO.type == (int)BuffType.CounterAttack) {
                buffInfoList[i].ProcessCounterAttack(actor, damage);
                return;
            }
        }
    }

    public float ModifyHurt(AttackProperty attackProperty, float damage)
    {
        if (attackProperty == AttackProperty.Real) {
            return damage;
        }
        int sec = (attackProperty == AttackProperty.Physical) ? (int)BuffType.Defend : (int)BuffType.MDefend;
        // Every matching defence buff or CutDamage buff is applied in turn to the already-modified
        // damage, so their effects multiply; each pass truncates to a whole number through the
        // long result.
        for (int i = 0; i < buffInfoList.Count; i++) {
            if (buffInfoList[i].buffTempVO.type == sec || 
                    buffInfoList[i].buffTempVO.type == (int)BuffType.CutDamage) {
                damage = buffInfoList[i].GetModifyPercentValue(damage);
            }
        }
        return damage;
    }

    public float ModifyCure(float cure)
    {
        return cure;
    }
}
