/*
 * Base MonoBehaviour for a battle actor. It loads and shows the actor's model, runs a per-frame
 * state machine, and settles attacks, skills, buff ticks, healing and battle-report counters
 * against other actors. Update does nothing while canUpdate is false; InitAtt sets canUpdate once
 * the model is ready. From then on Update drives the timers, the current state's Update handler,
 * the skill component, buffs and turning. ChangeState runs the old state's Quit handler and then
 * the new state's Enter handler, and most handlers are empty virtuals. SetAttackTarget and
 * RemoveAttackTarget keep attackTarget, the target's attackerList and its tauntCount in step, and
 * Hurt lowers HP and may move the actor to Die.
 */
using System.Collections.Generic;
using System;
using FengBao;
using UnityEngine;


public class ActorAIBase : MonoBehaviour
{
    public const float HURT_FLASH_DURATION = 0.06f;

    /// <summary>
    /// One unit of slack added to the alert and attack radii before they are squared and compared
    /// with the squared distance.
    /// </summary>
    public const int DISTANCE_TOLERANT = 1;
    /// <summary>
    /// Extra radius that UpdateAttack passes to CheckTargetAvailable, so a locked target is kept
    /// until it is 100 units past the alert radius. GetTargetPriority also uses it as the
    /// multiplier that lifts distance above the HP term.
    /// </summary>
    public const int ATTACK_MORE_RANGE = 100;

    /// <summary>
    /// Length of each random step while in Confusion; RandomConfusionStep scales a unit direction
    /// by it.
    /// </summary>
    public const float CONFUSION_DISTANCE = 60f;

    /// <summary>
    /// Values of targetType, compared in CheckCanAttackType; SetType defaults its target argument
    /// to TargetBoth.
    /// </summary>
    public const int TargetNone = 0;
    public const int TargetMelee = 1;
    public const int TargetRange = 2;
    public const int TargetBoth = 3;

    /// <summary>
    /// InitData creates both ActorInfo objects when they are missing. actorInfo holds the live
    /// stats that the damage, healing and range code read.
    /// </summary>
    public ActorInfo actorInfoBackUp;
    public ActorInfo actorInfo;

    public bool isCampHero;
    public bool isNpc;
    public bool isBoss;
    public bool isInteractive;

    /// <summary>
    /// Layer indices looked up once for the class; SetInvisible moves child objects between these
    /// layers.
    /// </summary>
    static int invisibleLayer = LayerMask.NameToLayer("Invisible");
    static int enemyLayer = LayerMask.NameToLayer("Enemy");
    static int effectLayer = LayerMask.NameToLayer("Effect");

    public AnimationController actorAnim;
    /// <summary>
    /// Filled by InitActorRenders from every child renderer. SetAlpha, SetGrey and SetColor skip
    /// these arrays while they are null, and Release nulls them.
    /// </summary>
    SkinnedMeshRenderer[] skinnedMeshRenders;
    MeshRenderer[] meshRenders;

    protected int actorLevel = 1;

    public float attackCdTimer;   // 普通攻击CD计时
    /// <summary>
    /// Seconds into the Attack state at which the hit lands; PrepareNormalAttack clamps it to the
    /// animation length. attackCasted becomes true once that hit has been applied, so each swing
    /// hits at most once.
    /// </summary>
    public float attackKeyframeTime;
    public bool attackCasted;

    /// <summary>
    /// Next step of the normal-attack combo, from 0 to 2. It goes back to 0 when Attack is entered
    /// from any state other than Attack or AttackIdle.
    /// </summary>
    public int attackIndex;

    public bool isCastingSkill; // 是否施放技能

    /// <summary>
    /// Hit time and effect id for each combo step. A step after the first is used only when its key
    /// time is above zero.
    /// </summary>
    protected float keyTime1;
    protected float keyTime2;
    protected float keyTime3;
    protected int attackEffect1;
    protected int attackEffect2;
    protected int attackEffect3;

    /// <summary>
    /// Sound id that PlayAttackEffect plays on each hit.
    /// </summary>
    protected int soundAttack;

    /// <summary>
    /// Changed through SetAttackTarget and RemoveAttackTarget (InitData also nulls it), so that the
    /// target's attackerList and tauntCount stay consistent with it.
    /// </summary>
    public ActorAIBase attackTarget;
    /// <summary>
    /// Number of melee actors locked on this actor, counted only while this actor is melee too.
    /// CanAttack refuses further melee attackers once the count reaches actorInfo.taunt.
    /// </summary>
    public int tauntCount;
    public bool isMeleeCanLock;  // 近战英雄天生存在，如果死了，所有攻击者发现目标有效性无效时不再寻找目标。
    /// <summary>
    /// Last actor whose attack or skill reached the damage step against this actor; Clear nulls it.
    /// </summary>
    public ActorAIBase lastAttackFrom;
    /// <summary>
    /// Actors whose attackTarget is this actor, kept up to date by SetAttackTarget and
    /// RemoveAttackTarget.
    /// </summary>
    public List<ActorAIBase> attackerList = new List<ActorAIBase>();

    /// <summary>
    /// Tint that InitActorRenders applies to models whose resChange is 1.
    /// </summary>
    static Color COLOR_CHANGE_1 = new Color(0.05F, 0.05F, 0.5F);

    /// <summary>
    /// curState picks the Update handler each frame, and preState holds the state ChangeState left,
    /// readable in the Quit and Enter handlers. stateTimer counts seconds since the last
    /// ChangeState. Enter handlers usually set stateDuration to the length of the animation they
    /// start.
    /// </summary>
    protected ActorStatus curState;
    protected ActorStatus preState;
    protected float stateTimer;
    protected float stateDuration;
    /// <summary>
    /// Time.time when InitAtt ran for this life; an init during rebirth keeps the earlier value.
    /// </summary>
    protected float birthTime;

    /// <summary>
    /// Confusion uses guardPosition as the centre of its wandering and nextStepPos as the current
    /// destination.
    /// </summary>
    public Vector3 guardPosition;
    public Vector3 nextStepPos;

    /// <summary>
    /// While this is true, InitAtt keeps birthTime. InitAtt and Clear both reset it.
    /// </summary>
    public bool isReborn;

    /// <summary>
    /// Effect id for the current swing. Above zero it is played as a projectile or a placed effect,
    /// and it is also passed on as the hit effect.
    /// </summary>
    public int attackEffects;
    /// <summary>
    /// Projectile spawned for the current swing. When one exists the damage is left to it;
    /// otherwise PlayAttackEffect applies the damage at once.
    /// </summary>
    public EffectData attackBullet;

    /// <summary>
    /// Found lazily by UpdateSkill. EnterAttack and the damage methods call into it directly, so
    /// they need it set before they run.
    /// </summary>
    public SkillAIBase skillAI;

    public BuffManager buffManager = new BuffManager();

    /// <summary>
    /// IsResourceLoaded compares effectToLoad with the names EffectLoaded has collected.
    /// UnloadEffect releases each collected name and resets both.
    /// </summary>
    public int effectToLoad;
    public List<string> effectLoadedList = new List<string>();
    public bool isEffectInited = false;

    /// <summary>
    /// InitAtt sets isInited. canUpdate gates Update; Release and WinLose clear it, and InitAtt
    /// leaves it false while a screen-wide skill effect plays.
    /// </summary>
    public bool isInited;
    public bool canUpdate;

    /// <summary>
    /// Remaining seconds of each status. UpdateTimer counts them down, any value above zero means
    /// the status is active, and they may end slightly below zero.
    /// </summary>
    public float isDizziness;
    public float isSilence;
    public float isInvisible;
    public float isTempted;

    /// <summary>
    /// Instantiated model, parented under this object. LoadActorAsset and IsResourceLoaded both
    /// check whether it exists.
    /// </summary>
    protected GameObject resObject;
    /// <summary>
    /// actorHeight sets the y of damageTipOffset and the height of the HP slider; actorSize scales
    /// the shadow.
    /// </summary>
    public float actorHeight;
    public float actorSize;

    /// <summary>
    /// RemoveAttackTarget removes this actor's posingData from its target's dataList. This actor's
    /// own dataList is drawn by OnDrawGizmos when it is not empty.
    /// </summary>
    protected PositioningData posingData;
    public PositioningDataList dataList = new PositioningDataList();

    /// <summary>
    /// Offset from the actor's position at which damage numbers, dodge tips and energy balls
    /// appear. InitAtt sets it to (0, actorHeight, 0).
    /// </summary>
    public Vector3 damageTipOffset;

    /// <summary>
    /// shadowY is the fixed world height at which UpdateState keeps the shadow.
    /// </summary>
    protected GameObject shadow;
    protected int shadowY;

    /// <summary>
    /// Pending turn toward turnActorAngle, advanced by UpdateTurnActor; ChangeState cancels it.
    /// </summary>
    protected bool turnActor;
    protected float turnActorAngle;

    /// <summary>
    /// resName is the asset bundle name of the loaded model. resChange comes from the same resource
    /// table and selects the tinted look in InitActorRenders.
    /// </summary>
    public string resName;
    public int resChange;

    /// <summary>
    /// Uniform local scale given to the instantiated model.
    /// </summary>
    protected float modelScale = 1.0f;

    /// <summary>
    /// Static scratch vector that every actor reuses when it places its shadow.
    /// </summary>
    static Vector3 tempPos;


    /// <summary>
    /// Artifact grade whose model parts InitArtifact shows; InitArtifact clamps it to the number of
    /// grades present.
    /// </summary>
    protected int heroArtifactGrade;

    /// <summary>
    /// Caches for attachment points, filled lazily by GetPoint, GetPointHurt and GetPointAttack.
    /// </summary>
    protected Transform transAttack;
    protected Transform transHurt;
    protected Transform transTou;
    protected Transform transShou;
    protected Transform transDu;
    protected Transform transJiao;
    protected Transform transWeapon;

    /// <summary>
    /// Animation that EnterCastSkill plays.
    /// </summary>
    public AniType skillAnimType = AniType.None;
    public float skillAnimCD;

    //战斗属性
    public ActorType attackType;    // 攻击类型
    /// <summary>
    /// One of the Target constants, set by SetType.
    /// </summary>
    public int targetType;          // 攻击目标
    public bool isMelee;            // 是否近战             
    public AttackProperty attackProperty;   // 攻击属性 物理 魔法

    //闪避 格挡 暴击 幸运
    public int dodgeLuck;
    /// <summary>
    /// Luck accumulators for IsProbability, one for each roll type. They carry over between rolls,
    /// so long runs of hits or misses are cut short.
    /// </summary>
    public int parryLuck;
    public int critLuck;

    /// <summary>
    /// Battle report this actor writes to. reportIsNull makes the missing-report error log only
    /// once per actor.
    /// </summary>
    public WarReportActor report;
    public bool reportIsNull = true;

    /// <summary>
    /// Tears the actor down for reuse or removal. The flags go first so Update stops, then the
    /// target links and buffs are cleared, then the renderer caches are dropped, and finally the
    /// model and effect asset references are released.
    /// </summary>
    public virtual void Release()
    {
        isInited = false;
        canUpdate = false;
        Clear();

        meshRenders = null;
        skinnedMeshRenders = null;

        UnloadActorAsset();
    }

    // 英雄 接口提供重用
    public virtual void Clear()
    {
        isReborn = false;
        ClearAttacker();
        buffManager.ClearBuff();
        if (isInvisible > 0f)
        {
            SetInvisible(false);
        }
        lastAttackFrom = null;
    }


    /// <summary>
    /// dur becomes the isInvisible countdown. Going invisible moves every child except Effect-layer
    /// ones to the Invisible layer. Becoming visible moves only Invisible-layer children, and moves
    /// them to the Enemy layer whatever layer they had before.
    /// </summary>
    public void SetInvisible(bool invisible, float dur = 30)
    {
        isInvisible = invisible ? dur : 0f;

        Transform[] trans = gameObject.GetComponentsInChildren<Transform>();
        for (int i = 0; i < trans.Length; i++)
        {
            if (invisible)
            {
                if (trans[i].gameObject.layer != effectLayer)
                {
                    trans[i].gameObject.layer = invisibleLayer;
                }
            }
            else
            {
                if (trans[i].gameObject.layer == invisibleLayer)
                {
                    trans[i].gameObject.layer = enemyLayer;
                }
            }
        }
    }

    /// <summary>
    /// Prepares shared data before assets load. It finds the AnimationController in the children or
    /// adds one, makes sure both ActorInfo objects exist, and resets the target links, timers and
    /// isMeleeCanLock.
    /// </summary>
    protected virtual void InitData(int actorId)
    {
        if (actorAnim == null)
        {
            actorAnim = GetComponentInChildren<AnimationController>();
        }
        if (actorAnim == null)
        {
            actorAnim = gameObject.AddComponent<AnimationController>();
        }

        if (actorInfoBackUp == null)
        {
            actorInfoBackUp = new ActorInfo();
        }
        if (actorInfo == null)
        {
            actorInfo = new ActorInfo();
        }

        attackTarget = null;
        attackerList.Clear();
        tauntCount = 0;

        attackCdTimer = 0;
        stateDuration = 0;
        stateTimer = 0;

        isMeleeCanLock = true;
    }

    /// <summary>
    /// Returns true only when a model already exists; that model is reactivated and InitAtt runs at
    /// once. Otherwise, with a positive assetID and no resName yet, it looks up the bundle name and
    /// model variant. An empty name means InitAtt runs without a model; any other name prepares
    /// effects and loads the bundle with InstanceActor as the callback. Any other input starts
    /// nothing. Every path but the first returns false.
    /// </summary>
    protected bool LoadActorAsset(int assetID)
    {
        if (resObject != null)
        {
            if (!resObject.activeSelf)
            {
                resObject.SetActive(true);
            }

            InitAtt();
            return true;
        }

        if (assetID > 0 && string.IsNullOrEmpty(resName))
        {
            resName = InstanceMarkManager.GetAssetBundleNameByResourseId(assetID);
            resChange = InstanceMarkManager.GetModelChangeByResourseId(assetID);
            if (string.IsNullOrEmpty(resName))
            {
                InitAtt();
            }
            else
            {
                InitEffect();
                AssetBundleLoader.GetInstance().LoadAsset(resName, InstanceActor);
            }
        }

        return false;
    }

    /// <summary>
    /// Releases the effect references first, then the model bundle reference if a model was made,
    /// and forgets both, so a later LoadActorAsset looks up and loads again.
    /// </summary>
    public void UnloadActorAsset()
    {
        UnloadEffect();

        if (resObject != null)
        {
            AssetBundleLoader.GetInstance().RemoveAssetRefCount(resName);
        }

        resObject = null;
        resName = null;
    }

    /// <summary>
    /// Hides the model and shadow but keeps them, so a later LoadActorAsset or CreateShadow
    /// reactivates the same objects.
    /// </summary>
    protected void HideActorObject()
    {
        if (resObject != null)
        {
            resObject.SetActive(false);
        }

        if (shadow != null)
        {
            shadow.SetActive(false);
        }
    }

    /// <summary>
    /// Load callback that stores the name. A null name goes straight to InitAtt without a model.
    /// After a successful instantiate, the renderers must be collected before InitAtt and
    /// InitArtifact run. If the bundle is missing from AssetBundleLoader.assets, only an error is
    /// logged and nothing is initialized.
    /// </summary>
    protected void InstanceActor(string assetName)
    {
        resName = assetName;

        if (assetName == null)
        {
            InitAtt();
            return;
        }

        if (InstanceObject(assetName))
        {
            InitActorRenders();
            InitAtt();
            InitArtifact();
            AssetBundleLoader.CheckIfInLoading_GC();
        }
    }

    /// <summary>
    /// The base version only sets the flag that UnloadEffect and IsResourceLoaded test.
    /// </summary>
    protected virtual void InitEffect()
    {
        isEffectInited = true;
    }

    protected void UnloadEffect()
    {
        if (isEffectInited)
        {
            for (int i = 0; i < effectLoadedList.Count; i++)
            {
                AssetBundleLoader.GetInstance().RemoveAssetRefCount(effectLoadedList[i]);
            }

            effectToLoad = 0;
            effectLoadedList.Clear();

            isEffectInited = false;
        }
    }

    /// <summary>
    /// Records a loaded effect bundle so UnloadEffect can release it. Null or empty names are not
    /// added, so they do not count toward effectToLoad.
    /// </summary>
    public void EffectLoaded(string assetName)
    {
        if (string.IsNullOrEmpty(assetName))
        {
            return;
        }

        effectLoadedList.Add(assetName);
    }

    /// <summary>
    /// True only when effects were initialized, a model exists and the number of recorded effects
    /// equals effectToLoad. For example, effectToLoad 3 with two names recorded gives false.
    /// </summary>
    public bool IsResourceLoaded()
    {
        if (!isEffectInited)
        {
            return false;
        }

        if (resObject == null)
        {
            return false;
        }

        return effectToLoad == effectLoadedList.Count;
    }

    /// <summary>
    /// Instantiates the cached bundle object at this actor's position and rotation, parents it here
    /// and applies modelScale.
    /// </summary>
    bool InstanceObject(string assetName)
    {
        if (AssetBundleLoader.assets.ContainsKey(assetName))
        {
            UnityEngine.Object original = AssetBundleLoader.assets[assetName];
            resObject = GameObject.Instantiate(original, transform.position, transform.rotation) as GameObject;
            resObject.transform.parent = transform;
            resObject.transform.localScale = new Vector3(modelScale, modelScale, modelScale);

            return true;
        }

        Debug.LogError(gameObject.name + " assets not ContainsKey " + assetName);

        return false;
    }

    /// <summary>
    /// Collects the renderers of the whole object, new model included, and resets their material
    /// look. With resChange 1 it sets grey 2 and the blue tint and hides the weapon's particle
    /// system. GetPoint(Weapon) must run first because it fills transWeapon, falling back to the
    /// hand point or the root. Any other resChange gets grey 0 and a black tint.
    /// </summary>
    protected void InitActorRenders()
    {
        skinnedMeshRenders = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        meshRenders = gameObject.GetComponentsInChildren<MeshRenderer>();

        SetAlpha(1.0F);

        if (resChange == 1)
        {
            SetGrey(2);
            SetColor(COLOR_CHANGE_1);
            GetPoint(EffectPoint.Weapon);
            {
                ParticleSystem ps = transWeapon.GetComponentInChildren<ParticleSystem>();
                if (ps != null)
                {
                    ps.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            SetGrey(0);
            SetColor(Color.black);
        }
    }

    /// <summary>
    /// Writes the _Alpha shader float on each collected renderer's material; before
    /// InitActorRenders there is nothing to write to.
    /// </summary>
    public void SetAlpha(float a)
    {
        if (skinnedMeshRenders != null)
        {
            foreach (SkinnedMeshRenderer r in skinnedMeshRenders)
            {
                r.material.SetFloat("_Alpha", a);
            }
        }
        if (meshRenders != null)
        {
            foreach (MeshRenderer r in meshRenders)
            {
                r.material.SetFloat("_Alpha", a);
            }
        }
    }

    /// <summary>
    /// Same pattern for the _IsGray shader float.
    /// </summary>
    public void SetGrey(float grey)
    {
        if (skinnedMeshRenders != null)
        {
            foreach (SkinnedMeshRenderer r in skinnedMeshRenders)
            {
                r.material.SetFloat("_IsGray", grey);
            }
        }
        if (meshRenders != null)
        {
            foreach (MeshRenderer r in meshRenders)
            {
                r.material.SetFloat("_IsGray", grey);
            }
        }
    }
    /// <summary>
    /// Same pattern for the _TintColor shader colour.
    /// </summary>
    public void SetColor(Color c)
    {
        if (skinnedMeshRenders != null)
        {
            foreach (SkinnedMeshRenderer r in skinnedMeshRenders)
            {
                r.material.SetColor("_TintColor", c);
            }
        }
        if (meshRenders != null)
        {
            foreach (MeshRenderer r in meshRenders)
            {
                r.material.SetColor("_TintColor", c);
            }
        }
    }

    /// <summary>
    /// Shows only the parts tagged with heroArtifactGrade, including inactive parts, which
    /// GetComponentsInChildren(true) also returns. The grade is clamped using the count of distinct
    /// grades, not their values. For example, parts graded 0, 1 and 2 with heroArtifactGrade 5
    /// clamp it to 2, and only the grade-2 parts are shown. With no tagged parts nothing changes.
    /// </summary>
    protected virtual void InitArtifact()
    {
        ArtifactGrade[] agList = resObject.GetComponentsInChildren<ArtifactGrade>(true);
        List<int> gradeList = new List<int>();
        for (int i = 0; i < agList.Length; i++)
        {
            int grade = agList[i].artifactGrade;
            if (!gradeList.Contains(grade))
            {
                gradeList.Add(grade);
            }
        }
        if (heroArtifactGrade >= gradeList.Count)
        {
            heroArtifactGrade = gradeList.Count - 1;
        }

        foreach (ArtifactGrade ag in agList)
        {
            if (ag.artifactGrade == heroArtifactGrade)
            {
                ag.gameObject.SetActive(true);
            }
            else
            {
                ag.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Reactivates an existing shadow. Otherwise it loads the SmallShadow prefab from Resources,
    /// scales it by twice actorSize and stores horizonY as its fixed height. GetPoint(Jiao) fills
    /// the feet cache here because UpdateState moves the shadow only while that cache is set. If
    /// the prefab is missing, no shadow is made.
    /// </summary>
    public void CreateShadow(int horizonY = 0)
    {
        if (shadow != null)
        {
            shadow.SetActive(true);
        }
        else
        {
            GameObject prefab = Resources.Load("SmallShadow") as GameObject;
            if (null != prefab)
            {
                GameObject go = (GameObject)GameObject.Instantiate(prefab);
                go.transform.parent = gameObject.transform;
                go.transform.localScale = Vector3.one * actorSize * 2;
                go.transform.localPosition = Vector3.zero;
                shadow = go;
                shadow.layer = gameObject.layer;
                shadowY = horizonY;

                GetPoint(EffectPoint.Jiao);
            }
        }
    }

    /// <summary>
    /// Final step of initialization, run after the model loads or when there is no model. birthTime
    /// is kept on rebirth. While a screen-wide skill effect plays, the animation is frozen and
    /// canUpdate stays false; otherwise updates start. IsAvaliable needs isInited to be true.
    /// </summary>
    protected virtual void InitAtt()
    {
        if (!isReborn)
        {
            birthTime = Time.time;
        }

        damageTipOffset.x = 0;
        damageTipOffset.y = actorHeight;
        damageTipOffset.z = 0;

        SetAlpha(1);

        if (LevelManagerBattle.inCastSkillScreenEffect)  //播放屏休系统技能的特效时，停止角色动作
        {
            actorAnim.ChangeCurAniSpeed(0);
            canUpdate = false;
        }
        else
        {
            canUpdate = true;
        }

        isInited = true;
        isReborn = false;
    }

    /// <summary>
    /// Finds attachment points through marker components in the children and caches each one on
    /// first use; a missing marker caches the root transform instead. Jiao and JiaoG share one
    /// cache. Weapon falls back to the hand point, which may itself be the root. Any other value
    /// returns the root without caching.
    /// </summary>
    public Transform GetPoint(EffectPoint pointType)
    {
        switch (pointType)
        {
            case EffectPoint.Tou:
                {
                    if (transTou == null)
                    {
                        PointTou pt = GetComponentInChildren<PointTou>();
                        if (pt != null)
                        {
                            transTou = pt.transform;
                        }
                        else
                        {
                            transTou = transform;
                        }
                    }

                    return transTou;
                }
            case EffectPoint.Shou:
                {
                    if (transShou == null)
                    {
                        PointShou pt = GetComponentInChildren<PointShou>();
                        if (pt != null)
                        {
                            transShou = pt.transform;
                        }
                        else
                        {
                            transShou = transform;
                        }
                    }

                    return transShou;
                }
            case EffectPoint.Du:
                {
                    if (transDu == null)
                    {
                        PointDu pt = GetComponentInChildren<PointDu>();
                        if (pt != null)
                        {
                            transDu = pt.transform;
                        }
                        else
                        {
                            transDu = transform;
                        }
                    }

                    return transDu;
                }
            case EffectPoint.Jiao:
            case EffectPoint.JiaoG:
                {
                    if (transJiao == null)
                    {
                        PointJiao pt = GetComponentInChildren<PointJiao>();
                        if (pt != null)
                        {
                            transJiao = pt.transform;
                        }
                        else
                        {
                            transJiao = transform;
                        }
                    }

                    return transJiao;
                }
            case EffectPoint.Weapon:
                {
                    if (transWeapon == null)
                    {
                        WeaponPoint pt = GetComponentInChildren<WeaponPoint>();
                        if (pt != null)
                        {
                            transWeapon = pt.transform;
                        }
                        else
                        {
                            transWeapon = GetPoint(EffectPoint.Shou);
                        }
                    }

                    return transWeapon;
                }
            default:
                {
                    return transform;
                }
        }
    }

    /// <summary>
    /// The hit point is the belly marker. It is cached separately from GetPoint(Du) but found the
    /// same way.
    /// </summary>
    public Transform GetPointHurt()
    {
        if (transHurt == null)
        {
            PointDu pt = GetComponentInChildren<PointDu>();
            if (pt != null)
            {
                transHurt = pt.transform;
            }
            else
            {
                transHurt = transform;
            }
        }

        return transHurt;
    }

    /// <summary>
    /// Does not search. It takes whichever of the weapon or hand caches GetPoint has already
    /// filled, or else the root, and keeps that choice. Calling it before GetPoint(Weapon) or
    /// GetPoint(Shou) locks it to the root.
    /// </summary>
    public Transform GetPointAttack()
    {
        if (transAttack == null)
        {
            if (transWeapon != null)
            {
                transAttack = transWeapon;
            }
            else if (transShou != null)
            {
                transAttack = transShou;
            }
            else
            {
                transAttack = transform;
            }
        }

        return transAttack;
    }

    /// <summary>
    /// Editor view of the actor: the targeting slots in dataList, the collider circle, and wire
    /// spheres for warning (yellow), range (red) and collider (green), each truncated to whole
    /// units.
    /// </summary>
    void OnDrawGizmos()
    {
        if (dataList.dataList.Count > 0)
        {
            PathfindingCenter.DrawPosingList(dataList, transform.position);
        }

        MUtils.DrawRound(transform.position, (int)actorInfo.colliderRadius);

        // 警戒范围
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, (float)((int)actorInfo.warning));

        // 攻击范围
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, (float)((int)actorInfo.range));

        // 碰撞范围
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, (float)((int)actorInfo.colliderRadius));
    }

    /// <summary>
    /// Per-frame order: timers first, so the state handlers see current countdowns, then the state
    /// handler, then skills, buffs and turning.
    /// </summary>
    protected virtual void Update()
    {
        if (!canUpdate)
        {
            return;
        }

        UpdateTimer();
        UpdateState();
        UpdateSkill();
        if (buffManager != null)
        {
            buffManager.UpdateBuffEffect();
        }
        UpdateTurnActor();
    }

    /// <summary>
    /// Looks up the SkillAIBase on this object on first use. isCastingSkill mirrors what its
    /// UpdateSkill returns, or is false without a skill component. The low-HP passive check runs
    /// only while this actor is available.
    /// </summary>
    protected void UpdateSkill()
    {
        if (skillAI == null)
        {
            skillAI = gameObject.GetComponent<SkillAIBase>();
        }
        if (skillAI != null)
        {
            isCastingSkill = skillAI.UpdateSkill();

            if (IsAvaliable())
            {
                skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnSomeOneHpNotEnough);
            }
        }
        else
        {
            isCastingSkill = false;
        }
    }

    /// <summary>
    /// stateTimer grows and the attack cooldown is floored at zero. Status timers count down only
    /// while positive and can overshoot below zero, which every check treats as expired. For
    /// example, isSilence 0.01 and a 0.016 s frame leave -0.006.
    /// </summary>
    protected virtual void UpdateTimer()
    {
        stateTimer += Time.deltaTime;

        attackCdTimer -= Time.deltaTime;
        if (attackCdTimer < 0)
        {
            attackCdTimer = 0;
        }

        if (isSilence > 0)
        {
            isSilence -= Time.deltaTime;
        }
        if (isDizziness > 0)
        {
            isDizziness -= Time.deltaTime;
        }
        if (isInvisible > 0)
        {
            isInvisible -= Time.deltaTime;
        }
        if (isTempted > 0)
        {
            isTempted -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Calls the Update handler for curState; a state not listed does nothing. Afterwards the
    /// shadow is pinned under the feet point at shadowY once both exist.
    /// </summary>
    protected void UpdateState()
    {
        switch (curState)
        {
            case ActorStatus.Born: UpdateBorn(); break;
            case ActorStatus.Idle: UpdateIdle(); break;
            case ActorStatus.Move: UpdateMove(); break;
            case ActorStatus.MovePos: UpdateMovePos(); break;
            case ActorStatus.Assault: UpdateAssault(); break;
            case ActorStatus.AssaultBack: UpdateAssaultBack(); break;


            case ActorStatus.Attack: UpdateAttack(); break;
            case ActorStatus.AttackIdle: UpdateAttackIdle(); break;

            case ActorStatus.Die: UpdateDie(); break;
            case ActorStatus.Grave: UpdateGrave(); break;
            case ActorStatus.Disappear: UpdateDisappear(); break;
            case ActorStatus.Reborn: UpdateReborn(); break;
            case ActorStatus.CastSkill: UpdateCastSkill(); break;
            case ActorStatus.Dizziness: UpdateDizziness(); break;
            case ActorStatus.Win: UpdateWin(); break;
            case ActorStatus.WinIdle: UpdateWinIdle(); break;
            case ActorStatus.Lose: UpdateLose(); break;
            case ActorStatus.LoseIdle: UpdateLoseIdle(); break;
            case ActorStatus.ReachEnd: UpdateReachEnd(); break;
            case ActorStatus.BeHurt: UpdateBeHurt(); break;
            case ActorStatus.Confusion: UpdateConfusion(); break;

            case ActorStatus.TriggerReady: UpdateTriggerReady(); break;
            case ActorStatus.TriggerCast: UpdateTriggerCast(); break;
            case ActorStatus.TriggerCD: UpdateTriggerCD(); break;
        }

        // 阴影位置
        if (shadow != null && transJiao != null)
        {
            tempPos = transJiao.position;
            tempPos.y = shadowY;
            shadow.transform.position = tempPos;
        }
    }

    /// <summary>
    /// Queues a turn to a world yaw in degrees; UpdateTurnActor then turns the actor gradually
    /// until it gets there.
    /// </summary>
    public void FaceToAngle(float angle)
    {
        turnActor = true;
        turnActorAngle = angle;
    }

    /// <summary>
    /// Only in Idle does this queue a turn to yaw -180 and return true. In any other state nothing
    /// changes and it returns false.
    /// </summary>
    public bool FaceToCamera()
    {
        if (curState == ActorStatus.Idle)
        {
            turnActor = true;
            turnActorAngle = -180;

            return true;
        }

        return false;
    }

    // 英雄界面用
    public void UpdateTurnActor()
    {
        // Clears the pending turn once LookTo reports that the target yaw has been reached.
        if (turnActor)
        {
            if (LookTo(turnActorAngle))
            {
                turnActor = false;
            }
        }
    }

    public bool IsInCastSkillState()
    {
        return curState == ActorStatus.CastSkill;
    }

    /// <summary>
    /// curState already holds the new state when the old state's Quit handler runs, and preState
    /// holds the old state during both Quit and Enter. Between the two, the pending turn is
    /// cancelled and stateTimer is reset, so Enter handlers start timing from zero. Changing to the
    /// same state still runs its Quit and Enter; EnterAttack reads preState to keep the combo going
    /// in that case.
    /// </summary>
    public void ChangeState(ActorStatus newState)
    {
        TDDebug.LogAI(name + " [" + curState + "] -> [" + newState + "]", DebugLevel.Detail);

        // 先退出上一个状态
        preState = curState;
        curState = newState;

        switch (preState)
        {
            case ActorStatus.Born: QuitBorn(); break;
            case ActorStatus.Idle: QuitIdle(); break;
            case ActorStatus.Move: QuitMove(); break;
            case ActorStatus.MovePos: QuitMovePos(); break;
            case ActorStatus.Assault: QuitAssault(); break;
            case ActorStatus.AssaultBack: QuitAssaultBack(); break;
            case ActorStatus.Attack: QuitAttack(); break;
            case ActorStatus.AttackIdle: QuitAttackIdle(); break;
            case ActorStatus.Die: QuitDie(); break;
            case ActorStatus.Grave: QuitGrave(); break;
            case ActorStatus.Disappear: QuitDisappear(); break;
            case ActorStatus.Reborn: QuitReborn(); break;
            case ActorStatus.CastSkill: QuitCastSkill(); break;
            case ActorStatus.Dizziness: QuitDizziness(); break;
            case ActorStatus.Win: QuitWin(); break;
            case ActorStatus.WinIdle: QuitWinIdle(); break;
            case ActorStatus.Lose: QuitLose(); break;
            case ActorStatus.LoseIdle: QuitLoseIdle(); break;
            case ActorStatus.ReachEnd: QuitReachEnd(); break;
            case ActorStatus.BeHurt: QuitBeHurt(); break;
            case ActorStatus.Confusion: QuitConfusion(); break;

                //技能触发
            case ActorStatus.TriggerReady: QuitTriggerReady(); break;
            case ActorStatus.TriggerCast: QuitTriggerCast(); break;
            case ActorStatus.TriggerCD: QuitTriggerCD(); break;
        }

        turnActor = false;
        stateTimer = 0;

        // 再进入新的状态
        switch (curState)
        {
            case ActorStatus.Born: EnterBorn(); break;
            case ActorStatus.Idle: EnterIdle(); break;
            case ActorStatus.Move: EnterMove(); break;
            case ActorStatus.MovePos: EnterMovePos(); break;
            case ActorStatus.Assault: EnterAssault(); break;
            case ActorStatus.AssaultBack: EnterAssaultBack(); break;
            case ActorStatus.Attack: EnterAttack(); break;
            case ActorStatus.AttackIdle: EnterAttackIdle(); break;
            case ActorStatus.Die: EnterDie(); break;
            case ActorStatus.Grave: EnterGrave(); break;
            case ActorStatus.Disappear: EnterDisappear(); break;
            case ActorStatus.Reborn: EnterReborn(); break;
            case ActorStatus.CastSkill: EnterCastSkill(); break;
            case ActorStatus.Dizziness: EnterDizziness(); break;
            case ActorStatus.Win: EnterWin(); break;
            case ActorStatus.WinIdle: EnterWinIdle(); break;
            case ActorStatus.Lose: EnterLose(); break;
            case ActorStatus.LoseIdle: EnterLoseIdle(); break;
            case ActorStatus.ReachEnd: EnterReachEnd(); break;
            case ActorStatus.BeHurt: EnterBeHurt(); break;
            case ActorStatus.Confusion: EnterConfusion(); break;

            //技能触发
            case ActorStatus.TriggerReady: EnterTriggerReady(); break;
            case ActorStatus.TriggerCast: EnterTriggerCast(); break;
            case ActorStatus.TriggerCD: EnterTriggerCD(); break;
        }

    }

    //技能触发准备
    protected virtual void EnterTriggerReady()
    {

    }

    protected virtual void UpdateTriggerReady()
    {

    }

    protected virtual void QuitTriggerReady()
    {

    }

    //触发技能施放
    protected virtual void EnterTriggerCast()
    {

    }

    protected virtual void UpdateTriggerCast()
    {

    }

    protected virtual void QuitTriggerCast()
    {

    }

    //技能触发CD
    protected virtual void EnterTriggerCD()
    {

    }

    protected virtual void UpdateTriggerCD()
    {

    }

    protected virtual void QuitTriggerCD()
    {

    }


    /// <summary>
    /// The base class leaves these Born, Idle, Move, Assault, Die, Grave, Reborn and trigger hooks
    /// empty. Without an override, entering those states only does the reset in ChangeState.
    /// </summary>
    protected virtual void EnterBorn()
    {

    }

    protected virtual void UpdateBorn()
    {

    }

    protected virtual void QuitBorn()
    {

    }

    protected virtual void EnterIdle()
    {

    }

    protected virtual void UpdateIdle()
    {

    }

    protected virtual void QuitIdle()
    {

    }

    protected virtual void EnterMove()
    {

    }

    protected virtual void UpdateMove()
    {

    }

    protected virtual void QuitMove()
    {

    }

    protected virtual void EnterMovePos()
    {

    }

    protected virtual void UpdateMovePos()
    {

    }

    protected virtual void QuitMovePos()
    {

    }

    protected virtual void EnterAssault()
    {

    }

    protected virtual void UpdateAssault()
    {

    }

    protected virtual void QuitAssault()
    {

    }

    protected virtual void EnterAssaultBack()
    {

    }

    protected virtual void UpdateAssaultBack()
    {

    }

    protected virtual void QuitAssaultBack()
    {

    }

    /// <summary>
    /// The combo restarts only when Attack is entered from a state other than Attack or AttackIdle.
    /// If an OnAttack passive fires, it replaces the normal swing and the cooldown starts. If the
    /// passive already changed state, nothing more happens. Otherwise the first attack animation
    /// plays with no effect and attackCasted set, so UpdateAttack applies no hit. Without such a
    /// passive, PrepareNormalAttack sets up the swing.
    /// </summary>
    protected virtual void EnterAttack()
    {
        if (preState != ActorStatus.Attack
            && preState != ActorStatus.AttackIdle)
        {
            attackIndex = 0;
        }

        if (skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnAttack))
        {
            attackCdTimer = actorInfo.attackCd;

            if (curState != ActorStatus.Attack)
            {
                return;
            }

            stateDuration = actorAnim.PlayAniInTime(AniType.GongJi01, actorInfo.attackCd);
            attackEffects = 0;

            attackCasted = true;
        }
        else
        {
            PrepareNormalAttack();
        }
    }

    /// <summary>
    /// Plays the animation for the current combo step, passing the attack cooldown as its time, and
    /// advances attackIndex. Step 0 moves to 1 only if keyTime2 is above zero. Step 1 moves to 2 if
    /// keyTime3 is above zero, else back to 0, and step 2 returns to 0. For example, keyTime2 0.3
    /// and keyTime3 0 give steps 0, 1, 0, 1.
    /// </summary>
    protected void PrepareNormalAttack()
    {
        if (attackIndex == 0)
        {
            stateDuration = actorAnim.PlayAniInTime(AniType.GongJi01, actorInfo.attackCd);
            attackKeyframeTime = keyTime1;
            attackEffects = attackEffect1;
            if (keyTime2 > 0)
            {
                attackIndex = 1;
            }
        }
        else if (attackIndex == 1)
        {
            stateDuration = actorAnim.PlayAniInTime(AniType.GongJi02, actorInfo.attackCd);
            attackKeyframeTime = keyTime2;
            attackEffects = attackEffect2;
            if (keyTime3 > 0)
            {
                attackIndex = 2;
            }
            else
            {
                attackIndex = 0;
            }
        }
        else if (attackIndex == 2)
        {
            stateDuration = actorAnim.PlayAniInTime(AniType.GongJi03, actorInfo.attackCd);
            attackKeyframeTime = keyTime3;
            attackEffects = attackEffect3;
            attackIndex = 0;
        }

        // The step's effect also plays in RELEASE mode at the start of the swing; PlayAttackEffect
        // plays it again as a flight effect at the hit.
        if (attackEffects > 0)
        {
            EffectController.PlayEffect(attackEffects, this, EffectPlayType.RELEASE);
        }

        // Clamped so the hit time never falls after the animation ends, which lets the hit check
        // run before UpdateAttack leaves the state.
        if (attackKeyframeTime > stateDuration)
        {
            attackKeyframeTime = stateDuration;
        }
        // Arms the hit, starts the cooldown and forgets the previous projectile.
        attackCasted = false;
        attackCdTimer = actorInfo.attackCd;
        attackBullet = null;
    }

    /// <summary>
    /// The target is kept up to ATTACK_MORE_RANGE beyond the alert range. A target that fails is
    /// released inside CheckTargetAvailable, and the swing then lands nothing. The hit fires once,
    /// on the first frame at or after attackKeyframeTime. When the animation ends, a running
    /// cooldown sends the actor to AttackIdle; otherwise NextAttack decides, and it is empty in the
    /// base class.
    /// </summary>
    protected virtual void UpdateAttack()
    {
        if (CheckTargetAvailable(ATTACK_MORE_RANGE))
        {
            LookTo(attackTarget.transform.position);

            if (!attackCasted && stateTimer >= attackKeyframeTime)
            {
                attackCasted = true;

                PlayAttackEffect();
            }
        }

        if (stateTimer >= stateDuration)
        {
            if (IsAttackInCD())
            {
                ChangeState(ActorStatus.AttackIdle);
            }
            else
            {
                NextAttack();
            }
        }
    }

    /// <summary>
    /// Plays the attack sound, then the step's effect as a flight effect. A returned projectile is
    /// shot at the target and carries the damage. If none comes back, the effect is placed on the
    /// target and the damage is applied here. With effect id 0, no effect plays and the damage is
    /// applied at once with hit effect 0, which PlayHitEffect replaces with its default.
    /// </summary>
    protected void PlayAttackEffect()
    {
        AudioMgr.PlaySound(soundAttack);

        if (attackEffects > 0)
        {
            attackBullet = EffectController.PlayEffect(attackEffects, this, EffectPlayType.FLIGHT);
            if (attackBullet != null)
            {
                attackBullet.ShootBullet(this, attackTarget);
            }
            else
            {
                EffectController.PlayEffectPlace(attackEffects, attackTarget.transform.position, Quaternion.identity);
            }
        }

        if (attackBullet == null)
        {
            attackTarget.CalculateAttackDamage(this, attackEffects);
        }
    }

    protected virtual void NextAttack()
    {

    }

    protected virtual void QuitAttack()
    {

    }

    protected virtual void EnterAttackIdle()
    {
    }

    protected virtual void UpdateAttackIdle()
    {
    }

    protected virtual void QuitAttackIdle()
    {

    }

    protected virtual void EnterDie()
    {

    }

    protected virtual void UpdateDie()
    {

    }

    protected virtual void QuitDie()
    {

    }

    protected virtual void EnterGrave()
    {

    }

    protected virtual void UpdateGrave()
    {

    }

    protected virtual void QuitGrave()
    {

    }

    /// <summary>
    /// Gives the disappear phase a fixed one-second duration and hides the shadow. From this state
    /// on, IsAlive and IsAvaliable return false whatever the HP.
    /// </summary>
    protected virtual void EnterDisappear()
    {
        stateDuration = 1.0f;

        if (shadow != null)
        {
            shadow.SetActive(false);
        }
    }

    protected virtual void UpdateDisappear()
    {

    }

    protected virtual void QuitDisappear()
    {

    }

    protected virtual void EnterReborn()
    {

    }

    protected virtual void UpdateReborn()
    {

    }

    protected virtual void QuitReborn()
    {

    }

    /// <summary>
    /// The duration is what the skill animation reports at speed 1. UpdateCastSkill returns to
    /// AttackIdle once stateTimer passes it.
    /// </summary>
    protected virtual void EnterCastSkill()
    {
        stateDuration = actorAnim.PlayAni(skillAnimType, 1f);
    }

    protected virtual void UpdateCastSkill()
    {
        if (stateTimer > stateDuration)
        {
            ChangeState(ActorStatus.AttackIdle);
        }
    }

    protected virtual void QuitCastSkill()
    {

    }

    /// <summary>
    /// Plays the idle animation. The state ends on the status timer, not the animation:
    /// UpdateDizziness leaves for AttackIdle once isDizziness is zero or below.
    /// </summary>
    protected virtual void EnterDizziness()
    {
        stateDuration = actorAnim.PlayAni(AniType.DaiJi01, 1f);
    }

    protected virtual void UpdateDizziness()
    {
        if (isDizziness <= 0)
        {
            ChangeState(ActorStatus.AttackIdle);
        }
    }

    protected virtual void QuitDizziness()
    {

    }

    /// <summary>
    /// Win only plays its animation. Lose moves on to LoseIdle once its animation length has
    /// passed.
    /// </summary>
    protected virtual void EnterWin()
    {
        stateDuration = actorAnim.PlayAni(AniType.ShengLi01, 1f);
    }

    protected virtual void UpdateWin()
    {

    }

    protected virtual void QuitWin()
    {

    }

    protected virtual void EnterWinIdle()
    {

    }

    protected virtual void UpdateWinIdle()
    {

    }

    protected virtual void QuitWinIdle()
    {

    }

    protected virtual void EnterLose()
    {
        stateDuration = actorAnim.PlayAni(AniType.ShiBai01, 1f);
    }

    protected virtual void UpdateLose()
    {
        if (stateTimer > stateDuration)
        {
            ChangeState(ActorStatus.LoseIdle);
        }
    }

    protected virtual void QuitLose()
    {

    }

    protected virtual void EnterLoseIdle()
    {
        stateDuration = actorAnim.PlayAni(AniType.ShiBaiDaiJi01, 1f);
    }

    protected virtual void UpdateLoseIdle()
    {

    }

    protected virtual void QuitLoseIdle()
    {

    }

    /// <summary>
    /// Plays the first attack animation; the base class never leaves ReachEnd by itself.
    /// </summary>
    protected virtual void EnterReachEnd()
    {
        stateDuration = actorAnim.PlayAni(AniType.GongJi01, 1f);
    }

    protected virtual void UpdateReachEnd()
    {

    }

    protected virtual void QuitReachEnd()
    {

    }

    /// <summary>
    /// Plays the hit animation, and UpdateBeHurt returns to Idle once its duration has passed.
    /// </summary>
    protected virtual void EnterBeHurt()
    {
        stateDuration = actorAnim.PlayAni(AniType.BeiJi01, 1f);
    }

    protected virtual void UpdateBeHurt()
    {
        if (stateTimer > stateDuration)
        {
            ChangeState(ActorStatus.Idle);
        }
    }

    protected virtual void QuitBeHurt()
    {

    }

    /// <summary>
    /// Plays the run animation. While in this state, CannotAttack and CannotCastSkill return true.
    /// </summary>
    protected virtual void EnterConfusion()
    {
        actorAnim.PlayAni(AniType.PaoBu01, 1f);

        guardPosition = transform.position;
        // Confused actors wander to random points 60 units from where the confusion began, on the
        // ground plane, and drop their lock on any target.
        nextStepPos = guardPosition + RandomConfusionStep();

        RemoveAttackTarget();
    }

    /// <summary>
    /// A stunned actor stands still. Otherwise it turns and walks toward the destination. On
    /// arrival, within one unit, it picks a fresh point around the same centre, not around where it
    /// now stands.
    /// </summary>
    protected virtual void UpdateConfusion()
    {
        if (CannotMove())
        {
            return;
        }

        LookTo(nextStepPos);
        if (MoveTo(nextStepPos))
        {
            nextStepPos = guardPosition + RandomConfusionStep();
        }
    }

    /// <summary>
    /// Normalizing the unit-circle sample fixes the length at CONFUSION_DISTANCE, so only the
    /// direction is random. The 2D x and y become world x and z.
    /// </summary>
    private Vector3 RandomConfusionStep()
    {
        Vector2 step = UnityEngine.Random.insideUnitCircle.normalized * CONFUSION_DISTANCE;
        return new Vector3(step.x, 0f, step.y);
    }

    protected virtual void QuitConfusion()
    {

    }


    ////////////////////////////////////////////////////////////////////
    //! 状态接口 开始

    public bool IsAlive()
    {
        // Alive means HP above zero and not in Disappear.
        return actorInfo.curHp > 0 && curState != ActorStatus.Disappear;
    }

    public bool IsAvaliable()
    {
        // Available adds being initialized and not invisible to the alive test. CanAttack and
        // CheckTargetAvailable use this to decide whether an actor can be targeted.
        return isInited && isInvisible <= 0 && actorInfo.curHp > 0 && curState != ActorStatus.Disappear;
    }

    public bool IsMeleeAttackedInIdle()
    {
        // Either condition gives this early return: ranged actors and dead actors are never
        // reported.
        if (!isMelee || !IsAlive())
        {
            return false;
        }

        // Invisible or stunned actors are not reported, and neither are actors in any state other
        // than Idle or AttackIdle.
        if (isInvisible > 0 || isDizziness > 0)
        {
            return false;
        }

        if (curState != ActorStatus.AttackIdle && curState != ActorStatus.Idle)
        {
            return false;
        }

        // True once any actor, melee or ranged, is targeting this one.
        return attackerList.Count > 0;
    }

    /// <summary>
    /// Only Move and AssaultBack count as moving; MovePos, Assault and Confusion do not.
    /// </summary>
    public bool IsMoving()
    {
        return curState == ActorStatus.Move || curState == ActorStatus.AssaultBack;
    }

    /// <summary>
    /// Only stun blocks movement.
    /// </summary>
    public bool CannotMove()
    {
        if (isDizziness > 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Stun, invisibility, confusion or having no target type block normal attacks; silence and
    /// temptation do not.
    /// </summary>
    public bool CannotAttack()
    {
        if (isDizziness > 0)
        {
            return true;
        }

        if (isInvisible > 0)
        {
            return true;
        }

        if (curState == ActorStatus.Confusion)
        {
            return true;
        }

        if (targetType == TargetNone)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Silence, stun, invisibility, temptation or confusion each block skills.
    /// </summary>
    public bool CannotCastSkill()
    {
        if (isSilence > 0)
        {
            return true;
        }

        if (isDizziness > 0)
        {
            return true;
        }

        if (isInvisible > 0)
        {
            return true;
        }

        if (isTempted > 0)
        {
            return true;
        }

        if (curState == ActorStatus.Confusion)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Checks the target in this order: available, within alert range, and of an allowed melee or
    /// ranged kind. Melee attackers also may not pick ranged camp heroes, targets that refuse melee
    /// locks, or targets whose taunt slots are full. For example, a melee target with taunt 2 and
    /// tauntCount 2 refuses a third melee attacker but still accepts a ranged one.
    /// </summary>
    public virtual bool CanAttack(ActorAIBase targetActor)
    {
        if (targetActor != null && targetActor.IsAvaliable())
        {
            if (!IsTargetInAlertRange(targetActor))
            {
                return false;
            }

            if (!CheckCanAttackType(targetActor.isMelee))
            {
                return false;
            }

            if (isMelee)
            {
                if (!targetActor.isMelee && targetActor.isCampHero)
                {
                    return false;
                }

                if (!targetActor.isMeleeCanLock)
                {
                    return false;
                }

                if (targetActor.tauntCount >= targetActor.actorInfo.taunt)
                {
                    return false;
                }
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Maps targetType to the target kinds it allows; a value outside the four constants allows
    /// both.
    /// </summary>
    public bool CheckCanAttackType(bool targetIsMelee)
    {
        switch (targetType)
        {
            case TargetNone:
                {
                    return false;
                }
            case TargetMelee:
                {
                    return targetIsMelee;
                }
            case TargetRange:
                {
                    return !targetIsMelee;
                }
            case TargetBoth:
                {
                    return true;
                }
        }

        return true;
    }

    /// <summary>
    /// Breaks a mutual lock. The target drops this actor only if it is targeting this one back, and
    /// then this actor drops the target.
    /// </summary>
    public void ClearAttackTargetEachOther()
    {
        if (attackTarget == null)
        {
            return;
        }

        if (attackTarget.attackTarget == this)
        {
            attackTarget.RemoveAttackTarget();
        }
        RemoveAttackTarget();
    }

    /// <summary>
    /// Undoes each change SetAttackTarget made on the target: its slot entry, the melee taunt count
    /// and its attackerList entry.
    /// </summary>
    public void RemoveAttackTarget()
    {
        if (attackTarget == null)
        {
            return;
        }

        attackTarget.dataList.Remove(posingData);

        if (isMelee && attackTarget.isMelee)
        {
            attackTarget.tauntCount--;
        }
        attackTarget.attackerList.Remove(this);
        attackTarget = null;
    }

    /// <summary>
    /// Drops its own target and forces melee attackers off while ranged ones stay. The index
    /// advances only past ranged attackers. Each melee attacker's RemoveAttackTarget removes it
    /// from this list and moves the next attacker into the same index. tauntCount is zeroed
    /// afterwards.
    /// </summary>
    public void RemoveMeleeAttacker()
    {
        RemoveAttackTarget();

        for (int i = 0; i < attackerList.Count; )
        {
            if (attackerList[i].isMelee)
            {
                attackerList[i].RemoveAttackTarget();
            }
            else
            {
                ++i;
            }
        }

        tauntCount = 0;
    }

    /// <summary>
    /// Releases both directions: this actor's own target and every actor targeting it. It then
    /// zeroes the taunt count and empties the list.
    /// </summary>
    public void ClearAttacker()
    {
        RemoveAttackTarget();
        // 清空攻击者时 每个攻击者必须保证不能再攻击此actor
        while (attackerList.Count > 0)
        {
            // Each call removes attackerList[0] from this list, which lets the loop end.
            attackerList[0].RemoveAttackTarget();
        }

        tauntCount = 0;
        attackerList.Clear();
    }

    /// <summary>
    /// Switching targets releases the old one first, and asking for the current target again
    /// changes nothing. A new lock adds one to the target's tauntCount only when both actors are
    /// melee, and adds this actor to the target's attackerList once. actor must not be null when a
    /// new lock is made.
    /// </summary>
    public void SetAttackTarget(ActorAIBase actor)
    {
        if (attackTarget != null && attackTarget != actor)
        {
            RemoveAttackTarget();
        }

        if (attackTarget == null)
        {
            attackTarget = actor;
            if (actor.isMelee && isMelee)
            {
                actor.tauntCount++;
            }
            if (!actor.attackerList.Contains(this))
            {
                actor.attackerList.Add(this);
            }
        }
    }

    /// <summary>
    /// Battle start and end hooks, empty in the base class.
    /// </summary>
    public virtual void OnBattleEnd()
    {

    }

    public virtual void OnBattleStart()
    {

    }

    protected virtual int GetAnimId()
    {
        return 0;
    }

    /// <summary>
    /// A boss also updates the boss info on the battle panel. The floating bar is hidden for
    /// invisible or dead actors, and bosses always show the boss bar. Other actors hide the bar at
    /// full HP and otherwise show the hero or enemy style according to camp.
    /// </summary>
    public void UpdateHpSlider()
    {
        if (isBoss && LevelManagerBattle.battlePanel != null)
        {
            LevelManagerBattle.battlePanel.SetBossInfo(actorInfo.maxHp, actorInfo.curHp);
        }

        if (HpSliderMgr.instance != null)
        {
            if (isInvisible > 0 || !IsAlive())
            {
                HpSliderMgr.instance.HideBattleHpSlider(gameObject);
            }
            else if (isBoss)
            {
                HpSliderMgr.instance.ShowBossHpSlider(gameObject, actorInfo.curHp, actorInfo.maxHp, actorHeight, actorInfo.name);
            }
            else
            {
                if (actorInfo.curHp >= actorInfo.maxHp)
                {
                    HpSliderMgr.instance.HideBattleHpSlider(gameObject);
                }
                else if (isCampHero)
                {
                    HpSliderMgr.instance.ShowHpSlider(gameObject, actorInfo.curHp, actorInfo.maxHp, actorHeight, ESliderType.SliderHeroHp);
                }
                else
                {
                    HpSliderMgr.instance.ShowHpSlider(gameObject, actorInfo.curHp, actorInfo.maxHp, actorHeight, ESliderType.SliderEnemyHp);
                }
            }
        }
    }

    //! 状态接口 结束
    ////////////////////////////////////////////////////////////////////


    ////////////////////////////////////////////////////////////////////
    //! 计算辅助接口 开始

    public bool LookTo(Vector3 endPos)
    {
        // Turns in the ground plane only, at the configured angularVelocity in degrees per second,
        // and reports whether the rotation now equals the target. A target straight above or below
        // counts as already faced.
        Vector3 dir = endPos - transform.position;
        dir.y = 0;

        if (dir.x == 0 && dir.z == 0)
        {
            return true;
        }

        Quaternion r = Quaternion.LookRotation(dir);
        transform.rotation = Quaternion.RotateTowards(transform.rotation, r, StaticDataCenter.GetConstVO().angularVelocity * Time.deltaTime);

        return r.Equals(transform.rotation);
    }

    public bool LookTo(float angle)
    {
        // Same gradual turn, toward a fixed yaw around the world up axis.
        Quaternion r = Quaternion.AngleAxis(angle, Vector3.up);
        transform.rotation = Quaternion.RotateTowards(transform.rotation, r, StaticDataCenter.GetConstVO().angularVelocity * Time.deltaTime);

        return r.Equals(transform.rotation);
    }

    public bool MoveTo(Vector3 endPos)
    {
        // Steps at moveSpeed units per second without overshooting, and reports arrival within one
        // unit (squared distance below 1).
        transform.position = Vector3.MoveTowards(gameObject.transform.position, endPos, actorInfo.moveSpeed * Time.deltaTime);

        return Vector3.SqrMagnitude(transform.position - endPos) < 1f;
    }

    public bool IsTargetInAlertRange(ActorAIBase actor, int moreRange = 0)
    {
        // The radius is warning plus the target's truncated collider radius, DISTANCE_TOLERANT and
        // moreRange, truncated to an int and squared. For example, warning 200 and collider 30.7
        // give 231, so the target counts while nearer than 231 units; UpdateAttack's extra 100
        // makes it 331.
        Vector3 dir = transform.position - actor.transform.position;
        int distance = (int)(actorInfo.warning + (int)actor.actorInfo.colliderRadius + DISTANCE_TOLERANT + moreRange);
        if (distance * distance > dir.sqrMagnitude)
        {
            return true;
        }

        return false;
    }

    public bool IsTargetInAttackRange()
    {
        // Same test using range instead of warning; it needs a current attackTarget.
        Vector3 dir = transform.position - attackTarget.transform.position;
        int distance = (int)(actorInfo.range + (int)attackTarget.actorInfo.colliderRadius + DISTANCE_TOLERANT);
        if (distance * distance > dir.sqrMagnitude)
        {
            return true;
        }

        return false;
    }

    public bool IsTargetInAttackDirection()
    {
        // True when the horizontal direction to the target is within the configured angle of the
        // current facing, or when the target is at this actor's spot in the ground plane.
        Vector3 currForward = attackTarget.transform.position - transform.position;
        currForward.y = 0;
        if (currForward.Equals(Vector3.zero))
        {
            return true;
        }

        Quaternion endRotate = Quaternion.LookRotation(currForward);
        float angle = Quaternion.Angle(transform.rotation, endRotate);
        if (angle < StaticDataCenter.GetConstVO().angle)
        {
            return true;
        }

        return false;
    }

    public bool IsTargetInMobileRange(ActorAIBase actor, Vector3 center)
    {
        // Measured from center rather than from this actor. The radius is mobile plus range plus
        // the target's collider radius, each truncated, with no tolerance added.
        Vector3 dir = actor.transform.position - center;
        int distance = (int)(actorInfo.mobile + (int)actorInfo.range + (int)actor.actorInfo.colliderRadius);
        if (distance * distance > dir.sqrMagnitude)
        {
            return true;
        }

        return false;
    }

    public bool IsAttackInCD()
    {
        return attackCdTimer > 0;
    }

    /// <summary>
    /// Higher is better. Taunt priority dominates, then comes a 5000 bonus for a melee target
    /// already attacking this actor, minus the distance. That sum is multiplied by 100 so it
    /// outweighs the HP term, which subtracts the target's HP percentage, and bosses get 1 more.
    /// For example, tauntPriority 2, attacking melee, distance 300 and 50 of 100 HP give (20000 +
    /// 5000 - 300) × 100 - 50 = 2469950.
    /// </summary>
    public int GetTargetPriority(ActorAIBase target)
    {
        int point = target.actorInfo.tauntPriority * 10000;

        for (int i = 0; i < attackerList.Count; i++)
        {
            if (attackerList[i] == target && target.isMelee)
            {
                point += 5000;
                break;
            }
        }

        point -= target.GetDistanceOnPath(this);
        point *= ATTACK_MORE_RANGE;
        point -= (int)(100L * (long)target.actorInfo.curHp / (long)target.actorInfo.maxHp);

        if (target.isBoss)
        {
            point += 1;
        }

        return point;
    }

    /// <summary>
    /// The base version is the straight-line distance truncated to an int; it is virtual so a
    /// subclass can use another measure.
    /// </summary>
    public virtual int GetDistanceOnPath(ActorAIBase target)
    {
        return (int)(target.transform.position - transform.position).magnitude;
    }

    /// <summary>
    /// Drops the lock on the spot when the target is no longer available or is outside the alert
    /// range plus moreRange, so callers need no cleanup after a false result.
    /// </summary>
    public virtual bool CheckTargetAvailable(int moreRange = 0)
    {
        if (attackTarget == null)
        {
            return false;
        }

        if (!attackTarget.IsAvaliable())
        {
            RemoveAttackTarget();
            return false;
        }

        if (!IsTargetInAlertRange(attackTarget, moreRange))
        {
            RemoveAttackTarget();
            return false;
        }

        return true;
    }

    public virtual void ChangeStateToCastSkill(AniType type, int blackTime, float animCD)
    {

    }

    /// <summary>
    /// Base rule: any positive skill id is usable.
    /// </summary>
    public virtual bool CanUseSkill(int skillId)
    {
        if (skillId <= 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// These list getters return null outside a battle, when LevelManagerBattle.instance is not
    /// set.
    /// </summary>
    public virtual List<ActorAIBase> GetEnemyList()
    {
        if (LevelManagerBattle.instance != null)
        {
            return LevelManagerBattle.GetEnemyList();
        }

        return null;
    }

    public virtual List<ActorAIBase> GetHeroList()
    {
        if (LevelManagerBattle.instance != null)
        {
            return LevelManagerBattle.GetHeroList();
        }

        return null;
    }

    // 跟自己阵营敌对的单位
    public virtual List<ActorAIBase> GetOpponentList()
    {
        if (LevelManagerBattle.instance != null)
        {
            return isCampHero ? LevelManagerBattle.GetEnemyList() : LevelManagerBattle.GetHeroList();
        }

        return null;
    }

    // 跟自己阵营相同的单位
    public virtual List<ActorAIBase> GetFriendList()
    {
        if (LevelManagerBattle.instance != null)
        {
            return isCampHero ? LevelManagerBattle.GetHeroList() : LevelManagerBattle.GetEnemyList();
        }

        return null;
    }

    //! 计算辅助接口 结束
    ////////////////////////////////////////////////////////////////////


    ////////////////////////////////////////////////////////////////////
    //! 受击 开始

    public int CalculateAttackDamage(ActorAIBase attackFrom, int hitEffectId)
    {
        // Dead targets take nothing. An invulnerable buff absorbs the whole hit and is consumed. A
        // dodge roll of this actor's dodge against the attacker's hit ends the attack with a tip,
        // reports and dodge passives on both sides.
        if (!IsAlive())
        {
            return 0;
        }

        if (buffManager.ConsumeOneBuff((int)BuffLogicId.Invulnerable))
        {
            return 0;
        }

        if (CheckDodge(attackFrom.actorInfo.hit))
        {
            // 闪避
            ReportDodge();
            attackFrom.ReportBeDodge();

            skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnDodge);

            attackFrom.skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.BeDodge);

            // 飘字
            BattleTipsMgr.instance.ShowDodge(transform.position + damageTipOffset);
            TDDebug.LogAttack(string.Format("{0,6} dodged {1,6}'s attack.", actorInfo.myId, attackFrom.actorInfo.myId));
            return 0;
        }

        lastAttackFrom = attackFrom;

        // Base damage is the attacker's attack stat, reduced by armor or magic resistance and by
        // buffs. Parry and crit exclude each other, and parry is rolled first. For example, with
        // neither and buffs leaving damage unchanged, attack 500, armor 200, realDamage 20 and
        // realAvoid 50 give 500 - 200 + 20 - 50 = 270.
        float damage = attackFrom.actorInfo.attack;
        damage = CalculateModifiedDamage(damage, attackFrom.attackProperty);

        bool isParry = false;
        bool isCrit = false;

        if (CheckParry(attackFrom.actorInfo.storm))
        {
            // 格挡
            isParry = true;
            damage *= StaticDataCenter.GetPercent(actorInfo.blockValue);
        }
        else if (attackFrom.CheckCrit(actorInfo.tenacity))
        {
            // 暴击
            isCrit = true;
            damage *= 1 + StaticDataCenter.GetPercent(attackFrom.actorInfo.critDamage);
        }
        // 真伤
        damage += attackFrom.actorInfo.realDamage - actorInfo.realAvoid;
        // Any hit that reaches this point deals at least 1, even when armor or realAvoid cancel
        // it.
        if (damage < 1)
        {
            damage = 1;
        }

        // The damage tip, hit effect and reports follow the HP change. Passives run after the
        // reports, so OnKill and OnDie see a kill. The buff counter-attack check comes last and
        // gets the float damage.
        Hurt(attackFrom, damage);
        ShowDamageNumber((int)damage, isCrit, isParry, SkillType.Normal);
        PlayHitEffect(hitEffectId);

        ReportBeAttack(isCrit, isParry, (int)damage);
        attackFrom.ReportAttack(isCrit, isParry, (int)damage);

        CheckPassiveTriggerAfterHurt(attackFrom, isCrit, isParry, SkillType.Normal);

        buffManager.CheckCounterAttack(attackFrom, damage);

        return (int)damage;
    }

    public int CalculateSkillDamage(ActorAIBase attackFrom, SkillEffectAI skillEffectAI)
    {
        // Skill hits skip the dodge roll but otherwise follow the normal-attack steps. A missing
        // skillEffectAI is logged and deals nothing.
        if (!IsAlive())
        {
            return 0;
        }

        if (skillEffectAI == null)
        {
            Debug.LogError("skillEffectAI=null, from actor=" + attackFrom.actorInfo.myId);
            return 0;
        }

        if (buffManager.ConsumeOneBuff((int)BuffLogicId.Invulnerable))
        {
            return 0;
        }

        lastAttackFrom = attackFrom;

        // Base damage comes from the skill effect for this target, scaled by its positive and
        // negative factors, then reduced by resistance and buffs for the skill's own attack
        // property.
        float damage = skillEffectAI.GetDamage(this);
        damage *= skillEffectAI.CheckSkillPositive(this) * skillEffectAI.CheckSkillNegative(this);
        damage = CalculateModifiedDamage(damage, skillEffectAI.attackProperty);

        bool isParry = false;
        bool isCrit = false;

        if (CheckParry(attackFrom.actorInfo.storm))
        {
            // 格挡
            isParry = true;
            damage *= StaticDataCenter.GetPercent(actorInfo.blockValue);
        }
        else if (attackFrom.CheckCrit(actorInfo.tenacity))
        {
            // 暴击
            isCrit = true;
            damage *= 1 + StaticDataCenter.GetPercent(attackFrom.actorInfo.critDamage);
        }
        // 真伤
        damage += attackFrom.actorInfo.realDamage - actorInfo.realAvoid;
        if (damage < 1)
        {
            damage = 1;
        }

        Hurt(attackFrom, damage);
        ShowDamageNumber((int)damage, isCrit, isParry, skillEffectAI.skillType);
        PlayHitEffect(skillEffectAI.effectId);

        ReportBeSkill(isCrit, isParry, (int)damage);
        skillEffectAI.ReportHit(isCrit, isParry, (int)damage);

        CheckPassiveTriggerAfterHurt(attackFrom, isCrit, isParry, skillEffectAI.skillType);

        buffManager.CheckCounterAttack(attackFrom, damage);

        return (int)damage;
    }

    public int CalculateBuffDamage(BuffInfo buffInfo, float damage)
    {
        // Buff ticks skip the invulnerability, dodge, resistance, parry and crit steps; the given
        // damage is only floored at 1. The attacker is the actor that owns the skill effect which
        // applied the buff.
        if (!IsAlive())
        {
            return 0;
        }

        ActorAIBase attackFrom = buffInfo.skillEffectAISource.myActor;

        if (damage < 1)
        {
            damage = 1;
        }

        Hurt(attackFrom, damage);
        ShowDamageNumber((int)damage, false, false, SkillType.Buff);
        PlayHitEffect(buffInfo.buffTempVO.showId);

        ReportBeSkill(false, false, (int)damage);
        buffInfo.ReportHit((int)damage);

        CheckPassiveTriggerAfterHurt(attackFrom, false, false, SkillType.Buff);

        return (int)damage;
    }

    public float CalculateModifiedDamage(float damage, AttackProperty attackProperty)
    {
        // Armor     physical减伤
        // Magic Resistance  magic减伤
        if (attackProperty == AttackProperty.Physical)
        {
            damage -= actorInfo.armor;
        }
        else if (attackProperty == AttackProperty.Magic)
        {
            damage -= actorInfo.magicResistance;
        }
        else if (attackProperty == AttackProperty.Real)
        {
            // 不减防 只算buff减伤
        }
        else
        {
            // An unknown property is logged, and the damage still goes on without reduction.
            Debug.LogError("AttackProperty is illegal = " + attackProperty + " Damage = " + damage);
        }

        // Flooring before the buff step means buffs always get a non-negative value, and the
        // second floor keeps the result non-negative. For example, 150 physical against 200 armor
        // becomes 0 before buffs.
        if (damage < 0)
        {
            damage = 0;
        }

        damage = buffManager.ModifyHurt(attackProperty, damage);

        if (damage < 0)
        {
            damage = 0;
        }

        return damage;
    }

    public void ShowDamageNumber(int damage, bool isCrit, bool isParry, SkillType skillType)
    {
        // Without the tips manager nothing is shown. Crit and parry tips appear over every actor,
        // but plain damage numbers appear only over non-camp actors; skill hits use the
        // skill-styled versions.
        if (BattleTipsMgr.instance == null)
        {
            return;
        }

        if (isCrit)
        {
            if (skillType == SkillType.Normal)
            {
                BattleTipsMgr.instance.ShowCrit(transform.position + damageTipOffset, damage);
            }
            else
            {
                BattleTipsMgr.instance.ShowCritSkill(transform.position + damageTipOffset, damage);
            }
        }
        else if (isParry)
        {
            if (skillType == SkillType.Normal)
            {
                BattleTipsMgr.instance.ShowParry(transform.position + damageTipOffset, damage);
            }
            else
            {
                BattleTipsMgr.instance.ShowParrySkill(transform.position + damageTipOffset, damage, false);
            }
        }
        else
        {
            if (skillType == SkillType.Normal)
            {
                if (!isCampHero)
                {
                    BattleTipsMgr.instance.ShowDamage(transform.position + damageTipOffset, damage);
                }
            }
            else
            {
                if (!isCampHero)
                {
                    BattleTipsMgr.instance.ShowDamageSkill(transform.position + damageTipOffset, damage);
                }
            }
        }
    }

    public void Hurt(ActorAIBase attackFrom, float damage)
    {
        // Dead actors ignore further damage, so a second hit after HP reaches zero changes
        // nothing.
        if (!IsAlive())
        {
            return;
        }

        // Damage is truncated to an int here. When HP reads 0 afterwards, a non-camp actor drops
        // an energy ball worth the attacker's killMana before entering Die and reporting the
        // death.
        actorInfo.ModifyHp(-(int)damage);

        if (actorInfo.curHp == 0)
        {
            if (!isCampHero)
            {
                LevelManagerBattle.ShowEnergyBall(transform.position + damageTipOffset, (int)attackFrom.actorInfo.killMana);
            }
            ChangeState(ActorStatus.Die);
            ReportDie();
        }
        UpdateHpShow();
    }

    public void CheckPassiveTriggerAfterHurt(ActorAIBase attackFrom, bool isCrit, bool isParry, SkillType skillType)
    {
        // Buff ticks do not fire the attacker's OnHit. Parry fires passives on both sides, crit
        // only on the victim. A death fires the attacker's OnKill and the victim's OnDie.
        // Otherwise the victim checks its HP-percent and be-attacked passives, plus the
        // be-skill-attacked one for anything other than a normal attack.
        if (skillType != SkillType.Buff)
        {
            attackFrom.skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnHit);
        }
        if (isParry)
        {
            skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnParry);
            attackFrom.skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.BeParry);
        }
        if (isCrit)
        {
            skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.BeCrit);
        }
        if (!IsAlive())
        {
            attackFrom.skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnKill);
            skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnDie);
        }
        else
        {
            skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnHppercent);
            skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.BeAttack);
            if (skillType != SkillType.Normal)
            {
                skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.BeSkillAttack);
            }
        }
    }

    public void PlayHitEffect(int effectId)
    {
        // Tries the given effect as a hit effect. If the id is 0 or nothing comes back, it falls
        // back to effect id 1 in RELEASE mode.
        if (effectId != 0)
        {
            if (EffectController.PlayEffect(effectId, this, EffectPlayType.HITDAMAGE) != null)
            {
                return;
            }
        }

        EffectController.PlayEffect(1, this, EffectPlayType.RELEASE);
    }

    public void PlayHealEffect(int effectId)
    {
        // Same fallback pattern for heals, using effect id 2.
        if (effectId != 0)
        {
            if (EffectController.PlayEffect(effectId, this, EffectPlayType.HITCURE) != null)
            {
                return;
            }
        }

        EffectController.PlayEffect(2, this, EffectPlayType.RELEASE);
    }

    public int CalculateCure(float cureNum, SkillEffectAI skillEffectAI)
    {
        TDDebug.LogSkill(string.Format("CalculateCure {0,6} HP={1}+{2}", actorInfo.name, actorInfo.curHp, cureNum));

        // Healing applies buff modifiers first. It may then crit, using the healer's crit against
        // zero tenacity and the same multiplier as damage crits. HP rises by the truncated amount,
        // and that same integer is shown and reported.
        if (!IsAlive())
        {
            return 0;
        }

        cureNum = buffManager.ModifyCure(cureNum);

        bool isCrit = false;
        ActorAIBase attackFrom = skillEffectAI.myActor;
        if (attackFrom.CheckCrit(0))
        {
            // 暴击
            isCrit = true;
            cureNum *= 1 + StaticDataCenter.GetPercent((int)attackFrom.actorInfo.critDamage);
        }

        Cure((int)cureNum);

        BattleTipsMgr.instance.ShowCure(transform.position + damageTipOffset, (int)cureNum);
        PlayHealEffect(skillEffectAI.effectId);

        ReportBeCure(isCrit, (int)cureNum);
        skillEffectAI.ReportHit(isCrit, false, (int)cureNum);

        return (int)cureNum;
    }

    public int CalculateBuffCure(BuffInfo buffInfo, float cureNum)
    {
        TDDebug.LogSkill(string.Format("CalculateBuffCure {0,6} HP={1}+{2}", actorInfo.name, actorInfo.curHp, cureNum));

        // Buff heals skip the crit roll and otherwise match CalculateCure.
        if (!IsAlive())
        {
            return 0;
        }

        cureNum = buffManager.ModifyCure(cureNum);

        Cure((int)cureNum);

        BattleTipsMgr.instance.ShowCure(transform.position + damageTipOffset, (int)cureNum);
        PlayHealEffect(buffInfo.buffTempVO.showId);

        ReportBeCure(false, (int)cureNum);
        buffInfo.ReportCure((int)cureNum);

        return (int)cureNum;
    }

    public void Cure(int value)
    {
        // Raises HP by value and refreshes every HP display. It has no alive check of its own; the
        // calling methods do that.
        actorInfo.ModifyHp(value);

        UpdateHpShow();
    }

    public void UpdateHpShow()
    {
        // The daily-mode panel shows HP only for NPC or boss actors, and the floating bar is
        // refreshed in every case.
        if (LevelManagerBattle.battlePanel != null)
        {
            if (isNpc)
            {
                LevelManagerBattle.battlePanel.uiDaily.SetNpcHp(actorInfo.maxHp, actorInfo.curHp);
            }
            else if (isBoss)
            {
                LevelManagerBattle.battlePanel.uiDaily.SetBossHp(actorInfo.maxHp, actorInfo.curHp);
            }
        }

        UpdateHpSlider();
    }

    // 攻击属性设置 攻击目标设置
    public void SetType(int t, int target = 3)
    {
        // A type above 10 is divided by 10, so 23 becomes (ActorType)2. The four melee or ranged,
        // physical or magic types set isMelee and attackProperty; any other type leaves both as
        // they were.
        targetType = target;

        if (t > 10)
        {
            attackType = (ActorType)(t / 10);
        }
        else
        {
            attackType = (ActorType)t;
        }

        if (attackType == ActorType.MeleePhy)
        {
            isMelee = true;
            attackProperty = AttackProperty.Physical;
        }
        else if (attackType == ActorType.MeleeMag)
        {
            isMelee = true;
            attackProperty = AttackProperty.Magic;
        }
        else if (attackType == ActorType.RangePhy)
        {
            isMelee = false;
            attackProperty = AttackProperty.Physical;
        }
        else if (attackType == ActorType.RangeMag)
        {
            isMelee = false;
            attackProperty = AttackProperty.Magic;
        }
    }

    // 战斗公式
    // 闪避: 自身闪避=actorInfo.dodge-敌人命中actorInfo.hit
    public bool CheckDodge(int rate)
    {
        // Net dodge is this actor's dodge minus the attacker's hit, capped at the configured dodge
        // maximum.
        rate = actorInfo.dodge - rate;
        return IsProbability(rate, StaticDataCenter.GetConstVO().dodge, ref dodgeLuck);
    }

    // 格挡: 自身格挡=actorInfo.block-敌人破击actorInfo.storm
    public bool CheckParry(int rate)
    {
        // Net block is this actor's block minus the attacker's storm, capped at parryChance.
        rate = actorInfo.block - rate;
        return IsProbability(rate, StaticDataCenter.GetConstVO().parryChance, ref parryLuck);
    }

    // 暴击: 自身暴击=actorInfo.crit-敌人坚韧actorInfo.tenacity
    public bool CheckCrit(int rate)
    {
        // Net crit is this actor's crit minus the target's tenacity. CalculateCure passes 0, so
        // healing uses the full crit value.
        rate = actorInfo.crit - rate;
        return IsProbability(rate, StaticDataCenter.GetConstVO().critChance, ref critLuck);
    }

    /// <summary>
    /// Plain roll without luck: true when a random integer below the configured chance value is
    /// under probability.
    /// </summary>
    static public bool IsProbability(int probability)
    {
        return UnityEngine.Random.Range(0, StaticDataCenter.GetConstVO().chance) < probability;
    }

    /// <summary>
    /// The chance is in units of 1/10000, and a negative net chance never succeeds and leaves luck
    /// alone. Luck grows by the chance on each roll and drops by 10000 on success. Above 20000 the
    /// roll is forced true, and below 0 it is forced false. At 3000, a success takes luck from 3000
    /// to -7000, so the next two rolls (-4000, -1000) fail outright. Steady failures reach 21000 on
    /// the seventh roll, which then succeeds.
    /// </summary>
    public bool IsProbability(int probability, int max, ref int luck)
    {
        if (probability < 0)
        {
            return false;
        }
        if (probability > max)
        {
            probability = max;
        }

        luck += probability;
        bool result;

        if (luck > 20000)
        {
            result = true;
        }
        else if (luck < 0)
        {
            result = false;
        }
        else
        {
            result = UnityEngine.Random.Range(0, 10000) < probability;
        }

        if (result)
        {
            luck -= 10000;
        }

        return result;
    }

    public virtual void WinLose(bool isWin)
    {
        // Only living actors enter the win or lose state, and every actor stops updating
        // afterwards whatever its state.
        if (IsAlive())
        {
            ChangeState(isWin ? ActorStatus.Win : ActorStatus.Lose);
        }

        canUpdate = false;
    }

    public void BeSilence(float dur)
    {
        // A shorter positive duration never cuts an active one: with silence at 3, dur 2 keeps 3
        // and dur 5 sets 5. A zero or negative dur always applies and ends the status at once.
        if (dur > 0 && dur < isSilence)
        {
            return;
        }

        isSilence = dur;
    }

    public void BeDizziness(float dur)
    {
        // Same duration rule as silence. A living actor then enters Dizziness even when dur clears
        // the stun, and leaves for AttackIdle on its next update.
        if (dur > 0 && dur < isDizziness)
        {
            return;
        }

        isDizziness = dur;
        if (IsAlive())
        {
            ChangeState(ActorStatus.Dizziness);
        }
    }

    public void BeTempted(float dur)
    {
        // Same duration rule. LevelManagerBattle is then told to change the team, with whether
        // temptation is now active.
        if (dur > 0 && dur < isTempted)
        {
            return;
        }

        isTempted = dur;
        LevelManagerBattle.ChangeTeam(this, isTempted > 0);
    }

    //! 受击 结束
    ////////////////////////////////////////////////////////////////////

    ////////////////////////////////////////////////////////////////////
    //! 战报 开始
    public virtual void ReportDie()
    {
        // Deaths are skipped silently when there is no report, while the other report methods log
        // one error per actor.
        if (report == null)
        {
            return;
        }

        report.dieCount++;
    }

    public virtual void ReportDodge()
    {
        if (report == null)
        {
            if (reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError("report == null");
            }
            return;
        }

        // A dodge counts as being hit and as a dodge; ReportBeDodge gives the attacker a hit and a
        // be-dodged count.
        report.beHitCount++;
        report.dodgeCount++;
    }

    public virtual void ReportBeDodge()
    {
        if (report == null)
        {
            if (reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError("report == null");
            }
            return;
        }

        report.hitCount++;
        report.beDodgeCount++;
    }

    public virtual void ReportBeAttack(bool isCrit, bool isParry, int value)
    {
        if (report == null)
        {
            if (reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError("report == null");
            }
            return;
        }

        // Crit and parry are counted as exclusive, as in the damage code, and the truncated damage
        // adds to the total.
        report.beHitCount++;
        if (isCrit)
        {
            report.beCritCount++;
        }
        else if (isParry)
        {
            report.parryCount++;
        }

        report.beHitTotal += value;
    }

    public virtual void ReportAttack(bool isCrit, bool isParry, int value)
    {
        if (report == null)
        {
            if (reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError("report == null");
            }
            return;
        }

        report.hitCount++;
        if (isCrit)
        {
            report.critCount++;
        }
        else if (isParry)
        {
            report.beParryCount++;
        }
        report.hitTotal += value;
    }

    public virtual void ReportBeSkill(bool isCrit, bool isParry, int value)
    {
        if (report == null)
        {
            if (reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError("report == null");
            }
            return;
        }

        // Counts skill and buff hits and their crits; parries are not tallied here.
        report.beSkillCount++;
        if (isCrit)
        {
            report.beSkillCritCount++;
        }
        report.beSkillTotal += value;
    }

    public virtual void ReportBeCure(bool isCrit, int value)
    {
        if (report == null)
        {
            if (reportIsNull)
            {
                reportIsNull = false;
                Debug.LogError("report == null");
            }
            return;
        }

        // Counts every heal received, its crits, and the truncated amount healed.
        report.beCureCount++;
        if (isCrit)
        {
            report.beCureCritCount++;
        }
        report.beCureTotal += value;
    }

    public virtual WarReportSkill GetSkillReport(int skillId)
    {
        // Looks up this actor's per-skill report through WaveRecord.
        return WaveRecord.GetSkill(report, skillId);
    }

    //! 战报 结束
    ////////////////////////////////////////////////////////////////////
}
