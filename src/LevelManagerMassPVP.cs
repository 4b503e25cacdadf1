/*
 * Runs one mass PvP battle scene: it sets up the battle UI and assets, creates heroes for both
 * sides from the shared MassPVPData, and moves a static battle state through INIT, FORMATIONS,
 * PREPARING, FIGHTING and END. Update drives the live phase: once queued asset loads finish it
 * starts the fight, then each frame advances the battle clock, spawns queued heroes and fires
 * scripted skills alternately for each side. Casting a skill with a screen effect freezes every
 * other actor and pauses that clock until it is turned off. StopLevel, Restart, WinLose and
 * Release undo this in layers: effects and coroutines first, then hero lists, then pooled objects
 * and asset references.
 */
using FengBao_StaticData;
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelManagerMassPVP : LevelManagerBase
{
    public delegate void WaveStartSpawnHandler(int waveID);

    /// <summary>
    /// Static, so it outlives the instance; only Release puts it back to NONE, and the static IsX
    /// queries also check that an instance exists.
    /// </summary>
    private static EBattleState battleSceneState;

    private float limitTime;

    public static LevelManagerMassPVP instance;

    public static UIMassPVPPanel massPVPPanel;

    private int skillIndex;

    private float nextSkillTime;

    /// <summary>
    /// Created once for the process and reused by every battle: Init runs in InitializeLevel and
    /// InitData runs in each StartLevel, including restarts.
    /// </summary>
    public static MassPVPData massPVPData = new MassPVPData();

    public static int heroHpRatio;

    public static int heroAttackRatio;

    private float battleTime;

    private float battleUnscaledTime;

    public static int actorLoaded;

    /// <summary>
    /// Shared by both sides and never reset here, so spawned object names stay unique for the whole
    /// life of this manager.
    /// </summary>
    private int createIndex;

    public static bool inCastSkillScreenEffect;

    public bool isBattleWin;

    /// <summary>
    /// Loaded in GetMainFilesToBeDownload and released by reference count in a full Release, so the
    /// two loops must keep using this same list.
    /// </summary>
    private string[] commonEffectRes = new string[]{"chusheng", "kongtawei", "siwang", "xuanzhongtawei", "Hero_Flag", "Ui_ZhanDouKaiShi", "Ui_BossChuXian", "suduxian", "GhostFire", "ChangJing_HuiLanDian"};

    /// <summary>
    /// Transforms whose layers were moved to CastSkillPlayer; ResetCastSkillEffects restores them
    /// and then empties the list.
    /// </summary>
    private List<Transform> castSkillEffectList = new List<Transform>();

    public static event LevelManagerMassPVP.WaveStartSpawnHandler onWaveStartSpawnE;

    private void Awake()
    {
        LevelManagerMassPVP.instance = this;
    }

    private void OnDestroy()
    {
        LevelManagerMassPVP.instance = null;
        // Writes pending PlayerPrefs changes to disk when the scene manager is destroyed.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Releases the main city, login, club and Warhighest panel managers if they exist, then leaves
    /// only the battle UI active.
    /// </summary>
    public override void InitUIPanel()
    {
        if (UIPanelManagerMainCity.GetInstance() != null)
        {
            UIPanelManagerMainCity.GetInstance().Release();
        }
        if (UIPanelManagerLogin.GetInstance() != null)
        {
            UIPanelManagerLogin.GetInstance().Release();
        }
        if (UIPanelManagerClub.GetInstance() != null)
        {
            UIPanelManagerClub.GetInstance().Release();
        }
        if (UIPanelManagerWarhighest.GetInstance() != null)
        {
            UIPanelManagerWarhighest.GetInstance().Release();
        }
        UIPanelManagerWarhighest.SetUIActive(false);
        UIPanelManagerLogin.SetUIActive(false);
        UIPanelManagerMainCity.SetUIActive(false);
        UIPanelManagerBattle.SetUIActive(true);
        UIPanelManagerClub.SetUIActive(false);
    }

    public override void InitializeLevel()
    {
        // Assigned before the base call, so panelManager is already set while base.InitializeLevel
        // runs.
        this.panelManager = UIPanelManagerBattle.GetInstance();
        base.InitializeLevel();
        // The ratios are reset to fixed values each time a level is initialized; nothing else in
        // this class changes them.
        LevelManagerMassPVP.heroHpRatio = 300;
        LevelManagerMassPVP.heroAttackRatio = 100;
        WaveRecord.Init(Main.levelID, Main.waveID);
        LevelManagerMassPVP.massPVPData.Init();
        LevelManagerMassPVP.battleSceneState = EBattleState.INIT;
    }

    public override void GetMainFilesToBeDownload()
    {
        base.GetMainFilesToBeDownload();
        string[] array = this.commonEffectRes;
        for (int i = 0; i < array.Length; i++)
        {
            string assetName = array[i];
            AssetBundleLoader.GetInstance().LoadAsset(assetName, null);
        }
    }

    public override void LoadSoundFile()
    {
        AudioMgr.OnlyLoadSoundFile("yinxiao/a_zhandoukaishi");
        AudioMgr.OnlyLoadSoundFile("beijing/a_zhandou01");
    }

    public override void InitLevelAttData()
    {
        if (LevelInfo.instance == null)
        {
            return;
        }
        // Adds a PathfindingCenter to the level object if it lacks one, because Update and
        // StartBattle call its static path-line toggle.
        PathfindingCenter pathfindingCenter = LevelInfo.instance.gameObject.GetComponent<PathfindingCenter>();
        if (null == pathfindingCenter)
        {
            LevelInfo.instance.gameObject.AddComponent<PathfindingCenter>();
        }
        LevelManagerMassPVP.actorLoaded = 0;
    }

    /// <summary>
    /// Runs at first start and again from Restart. The state goes to FORMATIONS and then at once to
    /// PREPARING through StartPrepare, so Update waits for assets before the fight begins.
    /// </summary>
    public override void StartLevel()
    {
        base.StartLevel();
        LevelManagerMassPVP.massPVPData.InitData();
        // Cached in a static field; StartBattle and CastSkillScreenEffects use it without a null
        // check, so the panel must exist in the battle UI.
        LevelManagerMassPVP.massPVPPanel = (UIPanelManagerBattle.GetInstance().GetPanel("UIMassPVPPanel", false)) as UIMassPVPPanel;
        UIPanelManagerBattle.GetInstance().OpenPanel("BattleTipsSlider", new object[0]);
        UIPanelManagerBattle.GetInstance().OpenPanel("TalkTips", new object[0]);
        LevelManagerMassPVP.battleSceneState = EBattleState.FORMATIONS;
        this.skillIndex = 0;
        // The first scripted skill fires once battleTime passes 5 seconds, then every 3 seconds
        // after that (see Update).
        this.nextSkillTime = 5f;
        this.AllHeroBorn();
        this.StartPrepare();
    }

    public void Restart()
    {
        // Set before StopLevel and StartLevel so that StartPrepare inside StartLevel finds
        // FORMATIONS and does not log its error.
        LevelManagerMassPVP.battleSceneState = EBattleState.FORMATIONS;
        EffectPoolManager.StopAllEffect();
        this.StopLevel();
        WaveRecord.Init(Main.levelID, Main.waveID);
        // Walks backwards because RemoveHero takes each hero out of the list being walked; a
        // forward loop would skip entries.
        for (int i = this.heroList.Count - 1; i >= 0; i--)
        {
            PvpHeroAI pvpHeroAI = this.heroList[i] as PvpHeroAI;
            if (pvpHeroAI != null)
            {
                pvpHeroAI.Clear();
                this.RemoveHero(pvpHeroAI);
            }
        }
        for (int j = this.enemyList.Count - 1; j >= 0; j--)
        {
            PvpHeroAI pvpHeroAI2 = this.enemyList[j] as PvpHeroAI;
            if (pvpHeroAI2 != null)
            {
                pvpHeroAI2.Clear();
                this.RemoveHero(pvpHeroAI2);
            }
        }
        BattleTipsMgr.instance.HideNumTipObjects();
        this.StartLevel();
    }

    public void StopLevel()
    {
        if (LevelManagerMassPVP.inCastSkillScreenEffect)
        {
            this.CastSkillScreenEffects(null, false);
        }
        this.ResetCastSkillEffects();
        Main.SetGameSpeed(1f);
        base.StopAllCoroutines();
    }

    /// <summary>
    /// Creates a pooled instance for each entry in both sides' hero lists; CreateHero skips a
    /// template that already has one in the pool.
    /// </summary>
    public override bool PreLoadInHeros(bool force)
    {
        for (int i = 0; i < LevelManagerMassPVP.massPVPData.myHeroList.Count; i++)
        {
            MassPVPHeroData heroData = LevelManagerMassPVP.massPVPData.myHeroList[i];
            this.CreateHero(heroData);
        }
        for (int j = 0; j < LevelManagerMassPVP.massPVPData.enemyHeroList.Count; j++)
        {
            MassPVPHeroData heroData2 = LevelManagerMassPVP.massPVPData.enemyHeroList[j];
            this.CreateHero(heroData2);
        }
        return true;
    }

    public void AllHeroBorn()
    {
        foreach (ActorAIBase current in this.heroList)
        {
            current.ChangeState(ActorStatus.Born);
        }
    }

    /// <summary>
    /// Only valid from FORMATIONS. Any other state logs an error and leaves the state unchanged, so
    /// the fight never starts from that call.
    /// </summary>
    public void StartPrepare()
    {
        if (LevelManagerMassPVP.battleSceneState == EBattleState.FORMATIONS)
        {
            EffectController.PlayEffectRelease(92, base.transform.position);
            LevelManagerMassPVP.battleSceneState = EBattleState.PREPARING;
        }
        else
        {
            Debug.LogError("StartPrepare() is called when battleSceneState != EBattleState.FORMATIONS");
        }
    }

    public static bool CanCastSkill()
    {
        return LevelManagerMassPVP.battleSceneState == EBattleState.FIGHTING;
    }

    /// <summary>
    /// Called by Update once assets are loaded. It records the real-time start so WinLose can
    /// compute an unscaled duration, and it resets the scaled battle clock.
    /// </summary>
    public void StartBattle()
    {
        LevelManagerMassPVP.battleSceneState = EBattleState.FIGHTING;
        AudioMgr.PlaySound(27);
        LevelManagerMassPVP.massPVPPanel.InitPanel();
        UIPanelManagerBattle.GetInstance().OpenPanel("BattleTipsSlider", new object[0]);
        UIPanelManagerBattle.GetInstance().OpenPanel("TalkTips", new object[0]);
        PathfindingCenter.UpdateShowPathLine(false);
        this.battleTime = 0f;
        this.battleUnscaledTime = Time.unscaledTime;
        this.ActorStartBattle();
    }

    private void ActorStartBattle()
    {
        for (int i = 0; i < this.heroList.Count; i++)
        {
            PvpHeroAI pvpHeroAI = this.heroList[i] as PvpHeroAI;
            if (pvpHeroAI != null)
            {
                pvpHeroAI.StartBattle();
            }
        }
        for (int j = 0; j < this.enemyList.Count; j++)
        {
            PvpHeroAI pvpHeroAI2 = this.enemyList[j] as PvpHeroAI;
            if (pvpHeroAI2 != null)
            {
                pvpHeroAI2.StartBattle();
            }
        }
    }

    /// <summary>
    /// Preloads only: if the pool already holds an instance for this template it returns early.
    /// Otherwise it builds a new object and sends it straight to the pool without placing it in the
    /// battle.
    /// </summary>
    public void CreateHero(MassPVPHeroData heroData)
    {
        int heroID = heroData.heroTmpl.heroID;
        HeroTemplateVO heroTemplate = StaticDataCenter.GetHeroTemplate(heroID);
        if (heroTemplate != null)
        {
            PvpHeroAI pvpHeroAI = this.GetHeroFromPreload(heroTemplate.heroID, false) as PvpHeroAI;
            if (pvpHeroAI != null)
            {
                return;
            }
            GameObject gameObject = new GameObject();
            // A new GameObject carries only a Transform, so this check always passes and a
            // collider is added.
            if (gameObject.GetComponent<BoxCollider>() == null)
            {
                BoxCollider boxCollider = gameObject.AddComponent<BoxCollider>();
                // With its center 100 units up and a height of 200, the box reaches from the
                // object's origin to 200 units above it.
                boxCollider.size = new Vector3(100f, 200f, 100f);
                boxCollider.center = new Vector3(0f, 100f, 0f);
            }
            pvpHeroAI = gameObject.AddComponent<PvpHeroAI>();
            pvpHeroAI.Init(heroData);
            this.MoveHeroToPreload(pvpHeroAI);
        }
    }

    /// <summary>
    /// Takes an instance from the pool for the template, or builds a new one the same way
    /// CreateHero does. It then places it on its side, names it, sets its layer and path, and
    /// initializes it. Returns null only when the template is not found.
    /// </summary>
    public PvpHeroAI SpawnHero(MassPVPHeroData heroData)
    {
        int heroID = heroData.heroTmpl.heroID;
        HeroTemplateVO heroTemplate = StaticDataCenter.GetHeroTemplate(heroID);
        if (heroTemplate != null)
        {
            PvpHeroAI pvpHeroAI = this.GetHeroFromPreload(heroTemplate.heroID, true) as PvpHeroAI;
            if (pvpHeroAI == null)
            {
                GameObject gameObject = new GameObject();
                if (gameObject.GetComponent<BoxCollider>() == null)
                {
                    BoxCollider boxCollider = gameObject.AddComponent<BoxCollider>();
                    boxCollider.size = new Vector3(100f, 200f, 100f);
                    boxCollider.center = new Vector3(0f, 100f, 0f);
                }
                pvpHeroAI = gameObject.AddComponent<PvpHeroAI>();
            }
            if (pvpHeroAI != null)
            {
                pvpHeroAI.gameObject.SetActive(true);
                if (heroData.isMyHero)
                {
                    this.heroList.Add(pvpHeroAI);
                }
                else
                {
                    this.enemyList.Add(pvpHeroAI);
                }
                LevelInfo instance = LevelInfo.instance;
                if (heroData.isMyHero)
                {
                    pvpHeroAI.transform.parent = ((!(instance == null)) ? instance.transform : null);
                    // Example: with createIndex at 0, own hero 1001 becomes "My_1001_1", and an
                    // enemy 2002 spawned next becomes "Enemy_2002_2".
                    this.createIndex++;
                    pvpHeroAI.name = "My_" + heroID + "_" + this.createIndex;
                    pvpHeroAI.gameObject.layer = LayerMask.NameToLayer("Hero");
                }
                else
                {
                    pvpHeroAI.transform.parent = ((!(instance == null)) ? instance.enemyRoot : null);
                    this.createIndex++;
                    pvpHeroAI.name = "Enemy_" + heroID + "_" + this.createIndex;
                    pvpHeroAI.gameObject.layer = LayerMask.NameToLayer("Enemy");
                }
                // isCampHero later decides which list RemoveHero takes the hero from and which
                // layer ResetCastSkillEffects restores.
                pvpHeroAI.isCampHero = heroData.isMyHero;
                pvpHeroAI.transform.localScale = Vector3.one;
                pvpHeroAI.transform.localPosition = Vector3.zero;
                // The path is set before Init, so Init already sees the assigned path.
                pvpHeroAI.InitPath(heroData.pathID);
                pvpHeroAI.Init(heroData);
                // The spawn sound plays only in FORMATIONS or FIGHTING, not while PREPARING, INIT
                // or END.
                if (LevelManagerMassPVP.IsFormation() || LevelManagerMassPVP.IsFighting())
                {
                    AudioMgr.PlaySound(pvpHeroAI.heroTemp.chusheng);
                }
                return pvpHeroAI;
            }
        }
        return null;
    }

    public void HeroKilled(PvpHeroAI heroAI)
    {
    }

    /// <summary>
    /// Uses isCampHero to pick the list, then returns the object to the pool for later spawns
    /// instead of destroying it.
    /// </summary>
    public void RemoveHero(PvpHeroAI heroAI)
    {
        if (heroAI == null)
        {
            Debug.LogError("RemoveHero heroAI = null");
            return;
        }
        if (heroAI.isCampHero)
        {
            this.heroList.Remove(heroAI);
        }
        else
        {
            this.enemyList.Remove(heroAI);
        }
        this.MoveHeroToPreload(heroAI);
    }

    /// <summary>
    /// Ignored outside FIGHTING, so the caster's layer only changes during an actual fight.
    /// </summary>
    public void SetCastSkillEffects(Transform trans)
    {
        if (LevelManagerMassPVP.battleSceneState != EBattleState.FIGHTING)
        {
            return;
        }
        MUtils.SetAllChildLayer(trans, LayerMask.NameToLayer("CastSkillPlayer"));
        this.castSkillEffectList.Add(trans);
    }

    /// <summary>
    /// An entry with an EffectData component returns to the Effect layer; anything else is taken to
    /// be an actor and goes back to Hero or Enemy according to its side.
    /// </summary>
    public void ResetCastSkillEffects()
    {
        // Entries are restored regardless of the current state, and the list is cleared afterwards
        // so each transform is restored only once.
        foreach (Transform current in this.castSkillEffectList)
        {
            if (current.GetComponent<EffectData>() != null)
            {
                MUtils.SetAllChildLayer(current, LayerMask.NameToLayer("Effect"));
            }
            else
            {
                PvpHeroAI pvpHeroAI = current.GetComponent<PvpHeroAI>();
                MUtils.SetAllChildLayer(current, LayerMask.NameToLayer((pvpHeroAI != null && !pvpHeroAI.isCampHero) ? "Enemy" : "Hero"));
            }
        }
        this.castSkillEffectList.Clear();
    }

    /// <summary>
    /// With show true, myActor must not be null, because its transform is read. With show false it
    /// may be null; since no actor equals null, every initialized actor then resumes. It turns the
    /// overlay on or off, moves the caster to the CastSkillPlayer layer or restores layers, and
    /// freezes or resumes every other initialized actor on both sides.
    /// </summary>
    public void CastSkillScreenEffects(ActorAIBase myActor, bool show)
    {
        LevelManagerMassPVP.massPVPPanel.ShowCastSkillBlack(show);
        if (show)
        {
            LevelManagerMassPVP.inCastSkillScreenEffect = true;
        }
        else
        {
            LevelManagerMassPVP.inCastSkillScreenEffect = false;
        }
        if (show)
        {
            this.SetCastSkillEffects(myActor.transform);
        }
        else
        {
            this.ResetCastSkillEffects();
        }
        using (List<ActorAIBase>.Enumerator enumerator = this.heroList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                ActorAIBase current = enumerator.Current;
                if (!current.Equals(myActor) && current.isInited)
                {
                    if (show)
                    {
                        // Animation speed 0 and canUpdate false hold other actors still while the
                        // effect is shown.
                        current.actorAnim.ChangeCurAniSpeed(0);
                        current.canUpdate = false;
                    }
                    else
                    {
                        current.actorAnim.ChangeCurAniSpeed(1);
                        current.canUpdate = true;
                    }
                }
            }
        }
        using (List<ActorAIBase>.Enumerator enumerator2 = this.enemyList.GetEnumerator())
        {
            while (enumerator2.MoveNext())
            {
                ActorAIBase current2 = enumerator2.Current;
                if (!current2.Equals(myActor) && current2.isInited)
                {
                    if (show)
                    {
                        current2.actorAnim.ChangeCurAniSpeed(0);
                        current2.canUpdate = false;
                    }
                    else
                    {
                        current2.actorAnim.ChangeCurAniSpeed(1);
                        current2.canUpdate = true;
                    }
                }
            }
        }
    }

    public static bool IsInitializing()
    {
        return !(LevelManagerMassPVP.instance == null) && LevelManagerMassPVP.battleSceneState == EBattleState.INIT;
    }

    public static bool IsFormation()
    {
        return !(LevelManagerMassPVP.instance == null) && LevelManagerMassPVP.battleSceneState == EBattleState.FORMATIONS;
    }

    public static bool IsFighting()
    {
        return !(LevelManagerMassPVP.instance == null) && LevelManagerMassPVP.battleSceneState == EBattleState.FIGHTING;
    }

    public static bool IsEnd()
    {
        return !(LevelManagerMassPVP.instance == null) && LevelManagerMassPVP.battleSceneState == EBattleState.END;
    }

    /// <summary>
    /// Does nothing after END or until every queued hero has spawned. After that, any surviving own
    /// hero means a win; otherwise any surviving enemy means a loss; if both lists are empty
    /// nothing is decided.
    /// </summary>
    public static void CheckWinLose()
    {
        if (LevelManagerMassPVP.battleSceneState == EBattleState.END)
        {
            return;
        }
        if (LevelManagerMassPVP.massPVPData.allHeroSpawed)
        {
            if (LevelManagerMassPVP.instance.heroList.Count > 0)
            {
                LevelManagerMassPVP.instance.WinLose(true);
            }
            else if (LevelManagerMassPVP.instance.enemyList.Count > 0)
            {
                LevelManagerMassPVP.instance.WinLose(false);
            }
        }
    }

    /// <summary>
    /// Sets END first so CheckWinLose ignores later calls. It stops effects and coroutines, tells
    /// own heroes the result and enemies its opposite, and turns battleUnscaledTime into elapsed
    /// real seconds.
    /// </summary>
    public void WinLose(bool isWin)
    {
        LevelManagerMassPVP.battleSceneState = EBattleState.END;
        this.isBattleWin = isWin;
        Main.SetGameSpeed(1f);
        this.StopLevel();
        if (isWin)
        {
            AudioMgr.PlaySound(18);
        }
        else
        {
            AudioMgr.PlaySound(35);
        }
        foreach (ActorAIBase current in this.heroList)
        {
            current.WinLose(isWin);
        }
        foreach (ActorAIBase current2 in this.enemyList)
        {
            current2.WinLose(!isWin);
        }
        // Example: a fight that started at unscaled time 100 and ends at 160 stores 60.
        this.battleUnscaledTime = Time.unscaledTime - this.battleUnscaledTime;
        this.SendBattleRecord();
    }

    private void SendBattleRecord()
    {
    }

    private void Update()
    {
        // Path lines are shown only while in FORMATIONS; in every later state they are hidden each
        // frame.
        if (LevelManagerMassPVP.battleSceneState != EBattleState.NONE && LevelManagerMassPVP.battleSceneState != EBattleState.INIT)
        {
            PathfindingCenter.UpdateShowPathLine(LevelManagerMassPVP.IsFormation());
        }
        if (LevelManagerMassPVP.battleSceneState == EBattleState.PREPARING)
        {
            // PREPARING ends as soon as queued asset loads finish, which moves the state to
            // FIGHTING.
            if (AssetBundleLoader.IsLoadAssetOver())
            {
                this.StartBattle();
            }
        }
        else if (LevelManagerMassPVP.battleSceneState == EBattleState.FIGHTING)
        {
            if (LevelManagerMassPVP.inCastSkillScreenEffect)
            {
                // While a skill screen effect is active, the clock, spawning and scripted skills
                // all pause.
                return;
            }
            this.battleTime += Time.deltaTime;
            // At most one hero spawns per frame, chosen by the data against the scaled battle
            // clock.
            MassPVPHeroData massPVPHeroData = LevelManagerMassPVP.massPVPData.CheckSpawnHero(this.battleTime);
            if (massPVPHeroData != null)
            {
                this.SpawnHero(massPVPHeroData);
            }
            if (this.nextSkillTime < this.battleTime)
            {
                // It advances by one step per firing, so even after a long frame at most one
                // scripted skill fires.
                this.nextSkillTime += 3f;
                // Even skillIndex values pick an own hero and odd values pick an enemy; index/2,
                // wrapped by list size, picks which one. Example with 2 own heroes: indices 0, 2,
                // 4 choose own heroes 0, 1, 0.
                int num = this.skillIndex / 2;
                PvpHeroAI pvpHeroAI = null;
                if (this.skillIndex % 2 == 0)
                {
                    if (this.heroList.Count > 0)
                    {
                        num %= this.heroList.Count;
                        pvpHeroAI = (this.heroList[num] as PvpHeroAI);
                    }
                }
                else if (this.enemyList.Count > 0)
                {
                    num %= this.enemyList.Count;
                    pvpHeroAI = (this.enemyList[num] as PvpHeroAI);
                }
                // The index advances even when that side is empty, so the turn passes to the other
                // side.
                this.skillIndex++;
                if (pvpHeroAI != null)
                {
                    List<ActorAIBase> opponentList = pvpHeroAI.GetOpponentList();
                    if (opponentList.Count > 0)
                    {
                        // The skill is aimed at the position of the first opponent in the hero's
                        // list.
                        pvpHeroAI.skillAI.PlaySkill(opponentList[0].transform.position);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the live list, not a copy, and needs an instance to exist.
    /// </summary>
    public static List<ActorAIBase> GetHeroList(bool isMyHero)
    {
        return (!isMyHero) ? LevelManagerMassPVP.instance.enemyList : LevelManagerMassPVP.instance.heroList;
    }

    /// <summary>
    /// Releasing half keeps pooled objects for reuse but unloads hero assets; a full release also
    /// drops the reference counts taken on the common effect assets. In both cases the panel and
    /// state are cleared and all effects are destroyed.
    /// </summary>
    public override void Release(bool half = false)
    {
        base.Release(half);
        LevelManagerMassPVP.massPVPPanel = null;
        LevelManagerMassPVP.battleSceneState = EBattleState.NONE;
        LevelTowerHero.Release();
        this.UnloadPreloadHeroRes();
        if (half)
        {
            int i = 0;
            // The index moves on only when nothing was removed, because RemoveAt shifts the next
            // entry into slot i.
            while (i < this.heroList.Count)
            {
                HeroAI heroAI = this.heroList[i] as HeroAI;
                if (heroAI != null)
                {
                    this.MoveHeroToPreload(heroAI);
                    this.heroList.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
            // Releases and clears whatever is left in both lists, after HeroAI entries have been
            // moved to the pool.
            this.UnloadHeroAssets();
            using (List<EndPointAI>.Enumerator enumerator = this.endPointList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ActorAIBase endPoint = enumerator.Current;
                    this.MoveHeroToPreload(endPoint);
                }
            }
            this.endPointList.Clear();
        }
        else
        {
            string[] array = this.commonEffectRes;
            for (int j = 0; j < array.Length; j++)
            {
                string assetName = array[j];
                AssetBundleLoader.GetInstance().RemoveAssetRefCount(assetName, false);
            }
            this.UnloadHeroAssets();
        }
        EffectPoolManager.DestroyAllEffect();
    }

    /// <summary>
    /// Calls Release on every actor still in both lists, then empties the lists.
    /// </summary>
    private void UnloadHeroAssets()
    {
        foreach (ActorAIBase current in this.heroList)
        {
            current.Release();
        }
        this.heroList.Clear();
        foreach (ActorAIBase current2 in this.enemyList)
        {
            current2.Release();
        }
        this.enemyList.Clear();
    }
}
