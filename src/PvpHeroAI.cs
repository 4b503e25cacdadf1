/*
 * Drives one server-supplied hero in mass PvP as a per-frame state machine. Init copies the server
 * record and hero template into actorInfo and actorInfoBackUp, then loads the model; the base
 * class's Enter/Update/Quit hooks then decide what the hero does each frame. While in Move it
 * advances along a numbered path through a Pathfinding object, keeps the furthest distance
 * reached, fires path-percent passives and crosses portals while invisible. When an opposing-camp
 * hero is in reach it leaves the path to chase and attack, and rejoins the path through
 * BackToMyPath once no target remains. Passing the path end or dying ends in Disappear, which
 * removes it from the level manager.
 */
using UnityEngine;
using System.Collections.Generic;

public class PvpHeroAI : ActorAIBase {

    /// <summary>
    /// StartBattle pairs this key with the hero ID to find the war report entry, so the player's
    /// heroes are told apart by hero ID.
    /// </summary>
    public long playerKey = 0;
    //服务器数据
    public MassPVPHeroData heroData;
    public HeroTemplateVO heroTemp;
    public List<HeroSkill> heroSkillList;

    //战斗
    protected bool isSkillCasting = false;
    /// <summary>
    /// Seconds, converted from the skill's blackTime in ChangeStateToCastSkill; UpdateCastSkill
    /// ends the screen effect once stateTimer passes it.
    /// </summary>
    protected float blackScreenTime = 0f;//施法释放技能时间
    /// <summary>
    /// Created lazily by InitPath and reused by later calls; every path method below reads it
    /// without a null check, so InitPath must run first.
    /// </summary>
    public Pathfinding pathFinding = null;    
    //行军
    public Vector3 stationsPos;
    /// <summary>
    /// Furthest distance reached along the path. It is only raised from pathFinding.myDistance,
    /// except that InitMyPositionFromPathFinding resets it, so stepping back onto the path never
    /// lowers progress.
    /// </summary>
    public float curPathDistance;
    Vector3 nextPathPosition;
    /// <summary>
    /// Last whole percent of path progress already handled by CheckMovePathPercent.
    /// </summary>
    int percentDistanceOnPath;
    //传送门
    bool isInPortal = false;
    float portalSpeed;
    //战报
    public WarReportHero reportHero;

    /// <summary>
    /// Dropping the path object makes the next InitPath create a new one.
    /// </summary>
    public override void Release() {
        pathFinding = null;
        base.Release();
    }
    #region InitData

    /// 传参为服务器传下来的数据
    public void Init(MassPVPHeroData data)
    {
        // EnterReborn calls Init again with the stored heroData, so a reborn hero rebuilds every
        // stat and reloads its model.
        this.heroData = data;

        //全局唯一，同一个玩家选了N个英雄，但key只有一个
        this.playerKey = heroData.heroServerData.key;

        // InitData looks up heroTemp from this ID; when no template is found, the model load below
        // is skipped.
        InitData(heroData.heroTmpl.heroID);

        if (heroTemp != null)
        {
            LoadActorAsset(heroTemp.model);
        }
    }

    /// 传参为英雄数据模板
    protected override void InitData(int actorId) {
        // Order matters: heroTemp must be set before BuildActorInfo reads it. The skill component
        // is added only if the GameObject lacks one, but it is re-initialised on every call.
        base.InitData(actorId);

        heroTemp = StaticDataCenter.GetHeroTemplate(actorId);
        BuildActorInfo();

        skillAI = gameObject.GetComponent<SkillAIHero>();
        if (skillAI == null) {
            skillAI = gameObject.AddComponent<SkillAIHero>();
        }
        skillAI.InitSkillData(this);

        buffManager.InitBuffMgr(this);
       
    }
    //路径寻路
    public void InitPath(int pathId) {
        // Lazily created so that a hero given a new path keeps the same Pathfinding instance.
        if (pathFinding == null) {
            pathFinding = new Pathfinding();
        }
        pathFinding.SetPath(pathId, 0f, Vector3.zero);
        InitMyPositionFromPathFinding();
    }
    //起始点寻路
    public void InitMyPositionFromPathFinding() {
        // Snaps to the pathfinder's position and resets progress to its distance; this can lower
        // curPathDistance, and the percent is set directly without firing any triggers.
        transform.position = pathFinding.myPosition;
        curPathDistance = pathFinding.myDistance;
        transform.LookAt(pathFinding.nextPosition);

        // Truncated percent, e.g. distance 30 on a path of length 120 gives 30*100/120 = 25.
        percentDistanceOnPath = (int)(curPathDistance * 100 / pathFinding.pathLength);
    }
    /// <summary>
    /// Returns false once progress passes the path length. By then Escape has already switched the
    /// hero to Disappear, so callers must not keep using the path this frame.
    /// </summary>
    bool MoveOnPath(float speed) {
        pathFinding.MoveOnPath(speed);
        transform.position = pathFinding.myPosition;
        // Keeps the maximum so that progress never drops when the pathfinder's own distance moves
        // back.
        if (curPathDistance < pathFinding.myDistance) {
            curPathDistance = pathFinding.myDistance;
        }
        LookTo(pathFinding.nextPosition);
        CheckMovePathPercent();
        // The comparison is strict: progress equal to the path length still counts as on the path.
        if (curPathDistance > pathFinding.pathLength) {
            Escape(null);
            return false;
        }
        return true;
    }
    public void BackToMyPath() {
        // The best progress so far is passed as a hint. This method does not move the transform;
        // the next MoveOnPath places it.
        pathFinding.BackToPath(transform.position, curPathDistance);
        if (curPathDistance < pathFinding.myDistance) {
            curPathDistance = pathFinding.myDistance;
        }
        CheckMovePathPercent();
    }
    public void EndPortal() {
        // Jumps to the portal exit and re-snaps. Because progress and the percent are reset there,
        // OnPathPercent triggers for the span skipped by the portal do not fire.
        pathFinding.MoveToEndPortal();
        InitMyPositionFromPathFinding();
        isInPortal = false;
    }
    public void CheckStartPortal() {
        isInPortal = pathFinding.IsInPortal();
        if (isInPortal) {
            pathFinding.myPathMark.ShowStartEffect();
            // A transferTime of zero or less makes the portal instant. Otherwise the hero stays
            // invisible for transferTime and moves at the portal's speed until UpdateMove sees it
            // leave.
            if (pathFinding.myPathMark.transferTime <= 0) {
                EndPortal();
            } else {
                portalSpeed = pathFinding.myPathMark.GetPortalSpeed();
                SetInvisible(true, pathFinding.myPathMark.transferTime);
                UpdateHpSlider();
            }
        }
    }
    public override int GetDistanceOnPath(ActorAIBase target){
        // Ignores the target and returns the remaining path length truncated to int, e.g. length
        // 500 with progress 320.7 gives 179.
        return (int)(pathFinding.pathLength - curPathDistance);
    }
  
    public float RemainPathDistance() {
        if (pathFinding != null) {
            return pathFinding.pathLength - curPathDistance;
        }
        // Without a path, the hero compares as infinitely far from the end.
        return float.MaxValue;
    }
    /// <summary>
    /// Fires the OnPathPercent passive for each whole percent crossed since the last call and stops
    /// at the first one that plays. The counter then jumps to the current percent, so skipped
    /// values are not retried: going from 12 to 15 tries 13, and if 13 plays, 14 and 15 are
    /// dropped.
    /// </summary>
    void CheckMovePathPercent() {
        int percent = (int)(curPathDistance * 100 / pathFinding.pathLength);
        if (percentDistanceOnPath < percent) {
            while (percentDistanceOnPath < percent) {
                percentDistanceOnPath++;
                if (skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnPathPercent, percentDistanceOnPath)) {
                    break;
                }
            }
            percentDistanceOnPath = percent;
        }
    }

    //基础、战斗通用
    protected void BuildActorInfo() {
        // Template fields are applied first and server combat stats second. With no server record,
        // only the template part is applied and an error is logged.
        BuildActorInfoBase();
        HeroAttributeBean data = heroData.heroServerData;
        if (data == null) {
            Debug.LogError("BuildActorInfo has no HeroServerData for playerKey= " + playerKey + " heroID=" + heroTemp.heroID);
            return;
        }
        BuildActorInfo(data);
    }
    //基础
    protected void BuildActorInfoBase() {
        // Each stat is written to both actorInfo and actorInfoBackUp; the backup keeps the
        // starting values that other code, such as SummonAI's stat building, reads.
        actorInfoBackUp.myId =  actorInfo.myId = heroTemp.heroID;

        actorHeight = heroTemp.high;
        actorSize = heroTemp.colliderRadius;

        // Zeroes the four status values, so a hero rebuilt on reborn starts without them.
        isDizziness = isSilence = isInvisible = isTempted = 0f;

        keyTime1 = StaticDataCenter.GetFrameTime(heroTemp.keyFrame1);
        keyTime2 = StaticDataCenter.GetFrameTime(heroTemp.keyFrame2);
        keyTime3 = StaticDataCenter.GetFrameTime(heroTemp.keyFrame3);
        attackEffect1 = heroTemp.attackEffects1;
        attackEffect2 = heroTemp.attackEffects2;
        attackEffect3 = heroTemp.attackEffects3;
        soundAttack = heroTemp.gongji;

        actorInfoBackUp.name = actorInfo.name = StormLocalization.Get(heroTemp.nameType);
        SetType(heroTemp.heroType,3);
        actorInfoBackUp.camp = actorInfo.camp = CampType.Camp1;

        actorInfoBackUp.moveSpeed = actorInfo.moveSpeed = heroTemp.moveSpeed;
        // Data sanity check only: melee heroes are expected to have warning above range, and
        // ranged heroes warning no greater than range. A mismatch is logged, not corrected.
        if (isMelee) {
            if (heroTemp.warning <= heroTemp.range) {
                Debug.LogError("Melee Hero(" + StormLocalization.Get(heroTemp.nameType) + ") Warning Range <= Attack Range, HeroID=" + heroTemp.heroID);
            }
        } else {
            if (heroTemp.warning > heroTemp.range) {
                Debug.LogError("Range Hero(" + StormLocalization.Get(heroTemp.nameType) + ") Warning Range > Attack Range, HeroID=" + heroTemp.heroID);
            }
        }
        actorInfoBackUp.warning = actorInfo.warning = heroTemp.warning;
        actorInfoBackUp.range = actorInfo.range = heroTemp.range;
        actorInfoBackUp.mobile = actorInfo.mobile = heroTemp.mobile;
        actorInfoBackUp.colliderRadius = actorInfo.colliderRadius = heroTemp.colliderRadius;
        actorInfoBackUp.killMana = actorInfo.killMana = heroTemp.kill;
        actorInfoBackUp.rebornTime = actorInfo.rebornTime = heroTemp.resurrection;
        actorInfoBackUp.taunt = actorInfo.taunt = heroTemp.taunt;
        actorInfoBackUp.tauntPriority = actorInfo.tauntPriority = heroTemp.tauntPriority;

    }
    //战斗
    protected void BuildActorInfo(HeroAttributeBean heroServerData) {
        //属性
        heroSkillList = heroServerData.heroSkillList;

        long hp = heroServerData.hp;
        // Scaled by the level's percent ratio in long arithmetic with truncation, e.g. 12345 hp at
        // ratio 150 gives 1851750/100 = 18517.
        hp = hp * LevelManagerMassPVP.heroHpRatio / 100;

        actorInfoBackUp.curHp = actorInfoBackUp.maxHp = actorInfo.curHp = actorInfo.maxHp = hp;
        long attack = heroServerData.attack;
        attack = attack * LevelManagerMassPVP.heroAttackRatio / 100;
        // Scaled the same way, then narrowed to int.
        actorInfoBackUp.attack = actorInfo.attack = (int)attack;
        actorInfoBackUp.attackCd = actorInfo.attackCd = StaticDataCenter.GetTime(heroServerData.attackSpeed);
        actorInfoBackUp.armor = actorInfo.armor = heroServerData.armor;
        actorInfoBackUp.magicResistance = actorInfo.magicResistance = heroServerData.magicResistance;
        actorInfoBackUp.hit = actorInfo.hit = heroServerData.hit;
        actorInfoBackUp.dodge = actorInfo.dodge = heroServerData.dodge;
        actorInfoBackUp.crit = actorInfo.crit = heroServerData.crit;
        actorInfoBackUp.critDamage = actorInfo.critDamage = heroServerData.critDamage;
        actorInfoBackUp.tenacity = actorInfo.tenacity = heroServerData.tenacity;
        actorInfoBackUp.block = actorInfo.block = heroServerData.block;
        actorInfoBackUp.storm = actorInfo.storm = heroServerData.storm;

        actorInfoBackUp.realDamage = actorInfo.realDamage = heroServerData.realDamage;
        actorInfoBackUp.realAvoid = actorInfo.realAvoid = heroServerData.realAvoid;

        actorInfoBackUp.blockValue = actorInfo.blockValue = heroTemp.blockValue;

        // Replaces the unscaled height set in BuildActorInfoBase with one that includes the model
        // scale.
        actorHeight = modelScale * heroTemp.high;
    }
    public override bool CanUseSkill(int skillId)
    {
        // True only for a positive ID found in the server skill list by a linear scan.
        if (skillId <= 0)
        {
            return false;
        }

        foreach (HeroSkill skill in heroSkillList)
        {
            if (skill.skillId == skillId)
            {
                return true;
            }
        }

        return false;
    }
    protected override void InitAtt() {
        CreateShadow(0);
        ChangeState(ActorStatus.Idle);
        UpdateHpSlider();
        base.InitAtt();

        // If the fight has already begun, the hero joins immediately; otherwise it stays Idle
        // until StartBattle is called.
        if (LevelManagerMassPVP.IsFighting()) {
            StartBattle();
        }
    }
    //选英雄结束后调用 加快单机师　战斗英雄生成速度
    public void StartBattle() {
        // Points the base-class report field at this hero's actor record in the wave record.
        reportHero = WaveRecord.GetHero(playerKey, heroTemp.heroID);
        report = reportHero.reportActor;

        ChangeState(ActorStatus.Move);
        // Always-condition passives fire once at battle start, with argument 0.
        skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.Always, 0);
    }
    protected override void InitEffect(){
        base.InitEffect();
        skillAI.PreloadEffect();
        EffectController.PreloadEffect(this, heroTemp.attackEffects1);
        EffectController.PreloadEffect(this, heroTemp.attackEffects2);
        EffectController.PreloadEffect(this, heroTemp.attackEffects3);
    }
    protected override void EnterBorn() {
        base.EnterBorn();
        stateDuration = actorAnim.PlayAni(AniType.ChuSheng01, 1);
    }
    protected override void UpdateBorn() {
        // Once the birth animation has run, the hero starts walking its path.
        if (stateTimer >= stateDuration) {
            ChangeState(ActorStatus.Move);
        }
    }
    protected override void QuitBorn() {
    }

    protected override void EnterReborn() {
        // Stats and model are rebuilt from heroData before the base reborn logic runs.
        Init(heroData);
        base.EnterReborn();
    }
    protected override void EnterMove() {
        actorAnim.PlayAni(AniType.PaoBu01, 1);
    }
    protected override void UpdateMove() {
        // In the portal branch the hero follows the path at portal speed without looking for
        // targets, and it becomes visible again when it exits. In the normal branch a found target
        // takes priority over moving, and portal entry is checked only after a step that did not
        // end the path.
        if (isInPortal) {
            MoveOnPath(portalSpeed);
            if (!pathFinding.IsInPortal()) {
                SetInvisible(false, 30);
                EndPortal();
                UpdateHpSlider();
            }
        } else {
            if (!LookingForHero()) {
                if (MoveOnPath(actorInfo.moveSpeed)) {
                    CheckStartPortal();
                }
            }
        }
    }
    protected override void EnterMovePos() {
        actorAnim.PlayAni(AniType.PaoBu01, 1);
    }
    protected override void UpdateMovePos() {
        // The hero heads for stationsPos while the target stays valid and switches to Assault on
        // arrival; if the target is lost, it rejoins its path.
        if (CheckTargetAvailable()) {
            LookTo(stationsPos);
            if (MoveTo(stationsPos)) {
                ChangeState(ActorStatus.Assault);
            }
        } else {
            BackToMyPath();
            ChangeState(ActorStatus.Move);
        }
    }
    protected override void EnterAssault() {
        actorAnim.PlayAni(AniType.PaoBu01, 1);
    }
    protected override void UpdateAssault() {
        // Chases until in range, then turns until facing the target, then attacks; each condition
        // is checked again on later frames.
        if (CheckTargetAvailable()) {
            if (!IsTargetInAttackRange()) {
                LookTo(attackTarget.transform.position);
                MoveTo(attackTarget.transform.position);
            } else if (!IsTargetInAttackDirection()) {
                LookTo(attackTarget.transform.position);
            }else{
                ChangeState(ActorStatus.Attack);
            }
        } else {
            BackToMyPath();
            ChangeState(ActorStatus.Move);
        }
    }
    protected override void QuitAssault() {
    }

    protected override void EnterAttackIdle() {
        actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1);
    }
    protected override void UpdateAttackIdle() {
        // Waits out the attack cooldown before choosing the next action.
        if (!IsAttackInCD()) {
            NextAttack();
        }
    }

    protected override void NextAttack() {
        // Re-engages the current target, or finds a new one through LookingForHero, which changes
        // state by itself. Only when no target exists at all does the hero rejoin its path.
        if (CheckTargetAvailable()) {
            if (IsTargetInAttackRange() && IsTargetInAttackDirection()) {
                ChangeState(ActorStatus.Attack);
            } else {
                ChangeState(ActorStatus.Assault);
            }
        } else if (!LookingForHero()) {
            BackToMyPath();
            ChangeState(ActorStatus.Move);
        }
    }

    protected override void EnterCastSkill() {
        // A skillAnimCD of 0 plays the animation at its own length; otherwise PlayAniInTime is
        // given skillAnimCD.
        if (skillAnimCD == 0){
            stateDuration = actorAnim.PlayAni(skillAnimType, 1);
        }else{
            stateDuration = actorAnim.PlayAniInTime(skillAnimType, skillAnimCD);
        }

        if (skillAnimType == AniType.JiNeng01) {
            AudioMgr.PlaySound(this.heroTemp.jineng);
        }
    }
    protected override void UpdateCastSkill() {
        if (attackTarget != null) {
            LookTo(attackTarget.transform.position);
        }
        // For JiNeng01 the first phase lasts blackScreenTime, then it ends the screen effect and
        // sets skillAnimType to None. From then on the else branch runs, and the state ends when
        // the animation duration passes.
        if (skillAnimType == AniType.JiNeng01) {
            if (isSkillCasting) {
                if (stateTimer > blackScreenTime) {
                    skillAnimType = AniType.None;
                    isSkillCasting = false;

                    LevelManagerMassPVP.instance.CastSkillScreenEffects(this, false);
                }
            } else if (stateTimer > stateDuration) {
                ChangeState(ActorStatus.AttackIdle);
            }
        } else {
            if (stateTimer > stateDuration) {
                ChangeState(ActorStatus.AttackIdle);
            }
        }
    }
    protected override void QuitCastSkill() {
        // Turns the screen effect off if the state is left before blackScreenTime has passed.
        if (isSkillCasting) {
            skillAnimType = AniType.None;
            isSkillCasting = false;
            LevelManagerMassPVP.instance.CastSkillScreenEffects(this, false);
        }
    }

    protected override void EnterWin() {
        stateDuration = actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1);
    }
    protected override void UpdateWin() {
        if (stateTimer > stateDuration) {
            ChangeState(ActorStatus.Win);
        }
    }

    protected override void EnterDie() {
        base.EnterDie();
        if (actorAnim != null && actorAnim.myAnimation != null) {
            stateDuration = actorAnim.PlayAni(AniType.SiWang01, 1);
        } else {
            // Without an animation the duration is 0, so UpdateDie moves to Disappear on its first
            // frame.
            stateDuration = 0;
        }
        AudioMgr.PlaySound(heroTemp.siwang);

        // The level manager is told before Clear runs.
        LevelManagerMassPVP.instance.HeroKilled(this);
        Clear();
    }
    protected override void UpdateDie() {
        if (stateTimer >= stateDuration) {
            ChangeState(ActorStatus.Disappear);
        }
    }
    #endregion

    protected override void UpdateDisappear() {
        // Alpha fades linearly from 1 to 0 over stateDuration; after that the hero is removed and
        // win/lose is checked.
        SetAlpha((stateDuration - stateTimer) / stateDuration);
        if (stateTimer > stateDuration) {
            LevelManagerMassPVP.instance.RemoveHero(this);
            LevelManagerMassPVP.CheckWinLose();
        }
    }

     /// <summary>
     /// Called with null from MoveOnPath when the hero runs past the end of its path.
     /// </summary>
     void Escape(EndPointAI epAI) {
        TDDebug.LogAI(actorInfo.name + " Escape " + epAI);
        ChangeState(ActorStatus.Disappear);
        Clear();
    }
    #region 寻找目标

    public bool LookingForHero() {
        // A targetType of 0 turns the search off. The method keeps a still-valid target or picks a
        // new one, and on success it changes state itself and returns true so that callers skip
        // their own movement.
        if (targetType != 0) {
            if (CheckTargetAvailable() || GetNewTarget()) {
                if (IsTargetInAttackRange() && IsTargetInAttackDirection()) {
                    ChangeState(ActorStatus.Attack);
                }else{
                    ChangeState(ActorStatus.Assault);
                }
                return true;
            }
        }
        return false;
    }

    //寻找攻击目标
    public bool GetNewTarget() {
        // Scans opposing-camp heroes, skipping those CanAttack rejects and those across a portal
        // edge, and keeps the highest GetTargetPriority. Ties keep the earlier hero: priorities 3,
        // 7, 7 choose the second.
        List<ActorAIBase> heroList = LevelManagerMassPVP.GetHeroList(!isCampHero);
        if (heroList.Count == 0) {
            return false;
        }

        ActorAIBase targetActor = null, ai;
        int max = 0, p;

        for (int i = 0; i < heroList.Count; i++) {
            ai = heroList[i];
            if (!CanAttack(ai)) {
                continue;
            }
            //不能攻击 相同路径 跨传送门的 敌方
            if (PathfindingCenter.IsCrossRoadEdge(transform.position, ai.transform.position)) {
                continue;
            }
            p = GetTargetPriority(ai);
            if (targetActor == null || max < p) {
                max = p;
                targetActor = ai;
            }
        }
        if (targetActor == null) {
            return false;
        }
        SetAttackTarget(targetActor);
        return true;
    }
    public override bool CanAttack(ActorAIBase targetActor)
    {
        if (targetActor == null || !targetActor.IsAvaliable())
        {
            return false;
        }

        if (!IsTargetInAlertRange(targetActor))
        {
            return false;
        }

        // Melee attackers skip targets whose tauntCount has reached their taunt limit, with both
        // truncated to int; ranged attackers ignore this limit.
        if (isMelee)
        {
            if ((int)targetActor.tauntCount >= (int)targetActor.actorInfo.taunt)
            {
                return false;
            }
        }

        return true;
    }


    #endregion

    #region out进攻目标
    public override void ChangeStateToCastSkill(AniType type, int blackTime, float animCD) {
        // Dead heroes ignore the request. JiNeng01 always restarts CastSkill and the screen
        // effect, even mid-cast, while other animation types are ignored if a cast is already
        // running.
        if (!IsAlive()) {
            return;
        }

        if (type == AniType.JiNeng01) {
            blackScreenTime = StaticDataCenter.GetTime(blackTime);
            this.skillAnimType = type;
            this.skillAnimCD = animCD;
            ChangeState(ActorStatus.CastSkill);

            isSkillCasting = true;
            EffectData ed = EffectController.PlayEffectRelease(50001, transform.position);
            LevelManagerMassPVP.instance.CastSkillScreenEffects(this, true);
            LevelManagerMassPVP.instance.SetCastSkillEffects(ed.transform);
        } else {
            if (curState != ActorStatus.CastSkill) {
                this.skillAnimType = type;
                this.skillAnimCD = animCD;
                ChangeState(ActorStatus.CastSkill);
            }
        }
    }
    #endregion

    /// <summary>
    /// The enemy and opponent lists are the same opposing-camp list; the hero and friend lists are
    /// this camp's.
    /// </summary>
    public override List<ActorAIBase> GetEnemyList() {
        return LevelManagerMassPVP.GetHeroList(!isCampHero);
    }
    public override List<ActorAIBase> GetHeroList() {
        return LevelManagerMassPVP.GetHeroList(isCampHero);
    }
    public override List<ActorAIBase> GetOpponentList()
    {
        return LevelManagerMassPVP.GetHeroList(!isCampHero);
    }
    public override List<ActorAIBase> GetFriendList()
    {
        return LevelManagerMassPVP.GetHeroList(isCampHero);
    }
}
