/*
 * Base behaviour for a flying attack or skill effect. InitAI copies skill settings, records source
 * and target, places the object at the effect's position and starts the move state. Update then
 * runs a small state machine: in AS_MOVE it calls the overridable Move and CheckMoveEnd, and in
 * AS_WAIT it counts stateTime down, calling StopMove or StopWait once and setting isActionOver.
 * Subclasses override these hooks to chain further steps through SetWait and SetMoveNext. The
 * bounce helpers GetTargetList and GetClosestTarget share canDamageList as the pool of remaining
 * targets, and Release ends the run and stops the effect.
 */
using UnityEngine;
using System.Collections.Generic;

public class AttackAIBase : MonoBehaviour
{
    /// <summary>
    /// Speeds below this value are replaced by MOVE_SPEED_DEFAULT in SetMoveSpeed.
    /// </summary>
    public const float MOVE_SPEED_MIN = 200;
    public const float MOVE_SPEED_DEFAULT = 2000;

    public float moveSpeed = MOVE_SPEED_DEFAULT; 

    public bool isRunning = false;
    public bool isActionOver = false;
    public GameObject bulletPic = null;

    public AttackState state = AttackState.AS_MOVE;
    protected ActorAIBase actorFrom = null;
    protected ActorAIBase actorTo = null;
    public Vector3 posFrom = Vector3.zero;
    public Vector3 posTo = Vector3.zero;
    protected float totalDistance = 0f;
    protected float stateTime = 0f;
    protected bool isTargetCampHero = true;
    protected int castRadius = 0;   // for bounce hurt

    /// <summary>
    /// Hits made so far, and the cap; InitAI sets the cap from the skill's targetNum, and
    /// subclasses may overwrite it.
    /// </summary>
    protected int effectCount = 0;
    protected int effectCountMax = 0;
    /// <summary>
    /// Candidate targets for bounces; GetClosestTarget removes each chosen actor, so an actor is
    /// picked at most once per list.
    /// </summary>
    protected List<ActorAIBase> canDamageList = null;

    protected DamageType damType = DamageType.PointDamage;
    protected EffectData effectData = null;

    protected SkillEffectAI skillEffectAI = null;
    protected SkillType skillType;
    protected SkillSpecialEffect specialEffect;

    /// <summary>
    /// E.g. 150 becomes 2000, while 200 or more is kept as given.
    /// </summary>
    public void SetMoveSpeed(int speed)
    {
        if(speed < MOVE_SPEED_MIN)
        {
            moveSpeed = MOVE_SPEED_DEFAULT;
        }else
            moveSpeed = speed;
    }

    /// <summary>
    /// Without seAI the skill type depends on the battle: Active inside a PvP battle, Normal
    /// otherwise. Only Normal makes the base StopMove deal damage. When attackTo is null, posTo and
    /// totalDistance keep their previous values. Always returns true.
    /// </summary>
    public virtual bool InitAI (ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI)
    {
        effectData = effect;
        skillEffectAI = seAI;
        // The object is activated before movement starts so the effect is visible.
        gameObject.SetActive(true);

        if(skillEffectAI != null)
        {
            skillType = skillEffectAI.skillType;
            specialEffect = (SkillSpecialEffect)skillEffectAI.skillEffectTempVO.specialEffect;
            castRadius = skillEffectAI.skillEffectTempVO.castRadius;
            effectCount = 0;
            effectCountMax = skillEffectAI.skillEffectTempVO.targetNum;
        }
        else
        {
            if(Main.IsInPvpBattle())
            {
                skillType = SkillType.Active;
                specialEffect = SkillSpecialEffect.None;
            }
            else
            {
                skillType = SkillType.Normal;
                specialEffect = SkillSpecialEffect.None;
            }
        }
        damType = DamageType.PointDamage;
        actorFrom = attackFrom;
        actorTo = attackTo;
        posFrom = effect.transform.position;
        if(attackTo != null)
        {
            isTargetCampHero = attackTo.isCampHero;
            posTo = attackTo.GetPointHurt().position;
            totalDistance = Vector3.Distance(posFrom,posTo);
        }
        transform.position = posFrom;
        StartMove();
        return true;
    }

    /// <summary>
    /// Clearing isRunning makes Update return early until StartMove is called again.
    /// </summary>
    public void Release ()
    {
        state = AttackState.AS_END;
        isRunning = false;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;

        if(effectData != null)
        {
            effectData.Stop();
            effectData = null;
        }
        skillEffectAI = null;
    }
    
    /// <summary>
    /// isActionOver ensures the end of each move or wait is handled once; StartMove and SetWait
    /// clear it again.
    /// </summary>
    void Update () {
        if(!isRunning)
        {
            return;
        }
        if(isActionOver)
        {
            return ;
        }
        if(state == AttackState.AS_MOVE)
        {
            // A false return from Move ends the move the same way as arriving does.
            if(!Move())
            {
                isActionOver = true;
                StopMove();
            }
            else
            {
                if(CheckMoveEnd())
                {
                    isActionOver = true;
                    StopMove();
                }
            }
        }
        else if(state == AttackState.AS_WAIT)
        {
            // Counts down the time set by SetWait using scaled frame time.
            stateTime -= Time.deltaTime;
            if(stateTime <= 0)
            {
                isActionOver = true;
                StopWait();
            }
        }
    }
    
    public virtual void StartMove ()
    {
        isRunning = true;
        state = AttackState.AS_MOVE;
        isActionOver = false;
    }
    /// <summary>
    /// Only the target changes here; posTo keeps its old value until a Move override refreshes it.
    /// </summary>
    public void SetMoveNext (ActorAIBase attackTo)
    {
        actorTo = attackTo;
        StartMove();
    }
    public virtual bool Move ()
    {
        return true;
    }
    /// <summary>
    /// The arrival threshold is 5 world units.
    /// </summary>
    public virtual bool CheckMoveEnd()
    {
        return (Vector3.Distance(posTo,transform.position) < 5f);
    }
    /// <summary>
    /// For non-Normal skill types the base version does nothing, leaving the object running with
    /// isActionOver set.
    /// </summary>
    public virtual void StopMove ()
    {
        if(skillType == SkillType.Normal)
        {
            actorTo.CalculateAttackDamage(actorFrom,effectData.GetEffectId()); 
            Release();
        }
    }
    
    public void SetWait (float time)
    {
        stateTime = time;
        state = AttackState.AS_WAIT;
        isActionOver = false;
    }
    public virtual void StopWait ()
    {
    }
    //==== add bounce action
    //check if target in bounce range,for bounce skill
    public bool CheckInRange (ActorAIBase target)
    {
        // Compares squared values to avoid a square root: castRadius 100 plus collider radius 20
        // gives a limit of 14400, that is, 120 units.
        Vector3 dist = target.transform.position - transform.position;
        //sqr distance
        float sqrDist = castRadius + target.actorInfo.colliderRadius;
        sqrDist *= sqrDist;
        if(dist.sqrMagnitude <= sqrDist)
        {
            return true;
        }
        return false;
    }
    
    
    //get target list
    public void GetTargetList(ActorAIBase target)
    {
        // Rebuilds canDamageList from the hero list of the target's camp, checking the mass PvP
        // level manager first. The target itself and unavailable actors are excluded. If neither
        // level manager exists, the list is left empty.
        if(canDamageList == null)
        {
            canDamageList = new List<ActorAIBase>();
        }else{
            canDamageList.Clear();
        }
        List<ActorAIBase> all = null;
        if(LevelManagerMassPVP.instance != null)
        {
            all = LevelManagerMassPVP.GetHeroList(isTargetCampHero);

        }else if(LevelManagerBattle.instance != null)
        {
            all = isTargetCampHero ? LevelManagerBattle.GetHeroList() : LevelManagerBattle.GetEnemyList();
        }
        if(all != null)
        {
            foreach(ActorAIBase item in all)
            {
                if(item != target && item.IsAvaliable())
                {
                    canDamageList.Add(item);
                }
            }
        }
    }

    //get closest target
    public ActorAIBase GetClosestTarget(ActorAIBase target)
    {

        // Finds the available candidate nearest to target, then accepts it only if it lies within
        // castRadius; with castRadius 0 only a candidate at exactly the same position passes. The
        // chosen actor is removed from canDamageList so it cannot be picked again.
        ActorAIBase closest = null;
        float sqrClosest = float.MaxValue;
        foreach(ActorAIBase item in canDamageList)
        {
            if(!item.IsAvaliable())
            {
                continue;
            }
            Vector3 vect = item.transform.position - target.transform.position;
            if(sqrClosest > vect.sqrMagnitude)
            {
                sqrClosest = vect.sqrMagnitude;
                closest = item;
            }
        }
        if(closest == null)
        {
            return null;
        }
        //within bounce range
        float sqrRange = castRadius;
        sqrRange *= sqrRange;
        if(sqrClosest <= sqrRange)
        {
            canDamageList.Remove(closest);
            return closest;
        }
        
        return null;
    }
}
