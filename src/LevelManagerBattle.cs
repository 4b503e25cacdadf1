/*
 * Runs one battle level from setup to result: it loads the wave and level tables, scales enemy
 * stats, preloads assets, monsters and heroes, spawns enemies on timed coroutines, tracks mana,
 * kills and elapsed time, and reports the outcome. Most state is static (battle state, mana, wave
 * and level data, the monster pool, tower and skill lists), so static helpers reach the live
 * object through instance, which is set in Awake. Update drives a state machine: FORMATIONS waits
 * for the player or an auto-start countdown, PREPARING waits for asset loading before StartBattle,
 * and FIGHTING advances the clock, checks the time limit and runs proximity triggers. Monsters and
 * summons are pooled per monster ID in one queue shared by both sides, and WinLose ends the fight,
 * stops coroutines and sends the record chosen by game mode. Release tears this down either fully
 * or by half, keeping heroes and end points as preloads in the half case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class LevelManagerBattle : LevelManagerBase
{
    /// <summary>
    /// Raised by SpawnEnemy with the wave ID before any sub-wave coroutine starts; being a static
    /// event, its subscribers stay attached after this object is destroyed.
    /// </summary>
    public delegate void WaveStartSpawnHandler(int waveID);
    public static event WaveStartSpawnHandler onWaveStartSpawnE;

    //Boss死亡表现时间
    public const float BOSS_DIE_SLOW_SCALE = 0.5f;
    public const float BOSS_DIE_SLOW_TIME = 1.0f;

    /// <summary>
    /// Target number of hero actors held at once: PreLoadInHeros subtracts the heroes already in
    /// heroList and preloadList from it, so with 1 active and 1 preloaded only 2 more are created.
    /// </summary>
    public const int PRELOAD_HERO_COUNT = 4;

    /// <summary>
    /// Seconds, summed from Time.deltaTime, that the watched melee hero must stay in the condition
    /// checked by CheckFoolMelee before the guide event fires; the sum resets whenever the
    /// condition lapses.
    /// </summary>
    private const float FOOL_TIME = 3f;

    /// <summary>
    /// Asset names loaded through AssetBundleLoader in GetMainFilesToBeDownload and handed back
    /// with RemoveAssetRefCount on a full Release; a half Release keeps them loaded.
    /// </summary>
    private string[] endPointResouces = new string[]{
        "ZhongDian01_GuangXiao01",
        "ZhongDian01_ShouJi01",
        "ZhongDian01_SiWang01",
    };

    /// <summary>
    /// Shared effect and UI assets that follow the same load and full-release path as the end-point
    /// assets above.
    /// </summary>
    private string[] commonEffectRes = new string[]{
        "chusheng",
        "kongtawei",
        "siwang",
        "xuanzhongtawei",
        "Hero_Flag",

        "Ui_ZhanDouKaiShi",
        "Ui_BossChuXian",
        "suduxian",
        "GhostFire",
        "ChangJing_HuiLanDian",
    };

    /// <summary>
    /// Static so the static state queries and CanCastSkill can read it: Release sets NONE,
    /// InitializeLevel INIT, StartLevel and Restart FORMATIONS, StartPrepare PREPARING, StartBattle
    /// FIGHTING and WinLose END.
    /// </summary>
    private static EBattleState battleSceneState;


    /// <summary>
    /// StartBattle zeroes it and EnemyKilled raises it by one per call, together with enemyDiedNum.
    /// </summary>
    [NonSerialized]
    public SafeInt enemyKilledNum = 0;  // 敌人被杀的数量
    /// <summary>
    /// Compared with enemySpawnedNum in CheckWinLose; the fight is won only after every sub-wave
    /// finished and the two are equal.
    /// </summary>
    [NonSerialized]
    public SafeInt enemyDiedNum = 0;    // 敌人死亡的数量

    /// <summary>
    /// Set by CheckSpawn after each sub-wave coroutine ends; true only when every configured
    /// WaveMonster has spawned, and cleared again by Restart.
    /// </summary>
    private bool allEnemySpawned = false;

    public int newMonsterId;

    /// <summary>
    /// Counts every enemy created on a path, including ones summoned by enemies, so enemy summons
    /// raise the number of deaths needed to win.
    /// </summary>
    public int enemySpawnedNum = 0;

    /// <summary>
    /// Sum of monsterNum over the wave's sub-waves, computed in StartBattle; unlike enemySpawnedNum
    /// it leaves out enemy summons.
    /// </summary>
    [NonSerialized]
    public int totalMonsterNum = 0;

    // 保存守卫城门NPC
    public NpcAI npcAI;

    // 保存boss
    public EnemyAI bossAI;
    /// <summary>
    /// Milliseconds of scaled time spent in FIGHTING, advanced in Update except while the
    /// cast-skill black screen shows; compared with limitTime and sent in the battle record.
    /// </summary>
    private SafeInt battleTime = 0;
    /// <summary>
    /// Holds the start stamp Time.unscaledTime*1000 from StartBattle until WinLose replaces it with
    /// the elapsed difference; a start at 12000 and an end at 95000 leave 83000.
    /// </summary>
    private SafeInt battleUnscaledTime = 0;  //战斗时间（越战越勇，不受timescale影响）

    /// <summary>
    /// Set in Awake and cleared in OnDestroy; static methods such as EnemyKilled, CheckWinLose,
    /// ChangeTeam and RemoveMonster read it directly, so they are meant to be called only while a
    /// battle object exists.
    /// </summary>
    public static LevelManagerBattle instance;
    public static UIBattlePanel battlePanel;
    public static UIPostedPanel  postedPanel; // 放置界面
    public static TowerCtrl curSelectTower;

    /// <summary>
    /// Static mana pool: InitWaveData loads the start value and cap from the wave table, and
    /// ChangeMana keeps curMana inside 0..maxMana.
    /// </summary>
    public static SafeInt curMana = 0;
    public static SafeInt maxMana = 0;

    public static BattleNormalSetVO waveData;      //波次表
    public static BattleLevelInfoVO  levelData;     // 关卡表 
    
    /// <summary>
    /// Starts from the wave table and may be scaled by a mode ratio in basis points with integer
    /// division: a base of 12000 with a ratio of 8000 gives 12000*8000/10000 = 9600.
    /// </summary>
    public static int enemyHpRatio;     // 怪物血量调整系数，万分比
    public static int enemyAttackRatio;     // 怪物攻击调整系数，万分比
    
    /// <summary>
    /// Pool of deactivated monster objects keyed by monster ID: RemoveMonster enqueues,
    /// CreateMonster dequeues, and UnloadMonstersAssets releases and clears all of it. Being
    /// static, it outlives this object until that unload.
    /// </summary>
    private static Dictionary<int, Queue<GameObject>> monsterObjectQueue = new Dictionary<int, Queue<GameObject>>();
    /// <summary>
    /// Built by CreateTowerList in towerMarkList order; CheckFoolMelee indexes it with a guide
    /// position, so that order matters.
    /// </summary>
    public static List<TowerCtrl> towerCtrlList = new List<TowerCtrl>();
    /// <summary>
    /// Kept ordered by AddHeroSkill from the highest skillOrder down; an entry's index is the slot
    /// passed to ChangeHeroSkillUI.
    /// </summary>
    private static List<SkillAIHero> skillAIHeroList = new List<SkillAIHero>();

    /// <summary>
    /// Found lazily by ShowEndPointHurtEffect and cleared in Release, so a later battle looks the
    /// panel up again.
    /// </summary>
    public static GameObject bloodPanel;
    private static Animation   bloodPanelAni;

    public static int actorLoaded = 0;

    /// <summary>
    /// Frame counter while FIGHTING; every sixth counted frame Update runs the end-distance check
    /// for auto-sending heroes.
    /// </summary>
    private int battleCounter = 0;
    /// <summary>
    /// Time limit in milliseconds copied from waveData.time; zero or less disables both the
    /// countdown and the timeout result.
    /// </summary>
    private int limitTime = 0;
    /// <summary>
    /// Frame countdown set to 5 by CheckBeginnersGuide for wave 100000; Update lowers it only in
    /// FORMATIONS and starts the fight when it reaches zero, so 5 means the fifth FORMATIONS frame.
    /// </summary>
    private int autoStartBattle = 0;

    /*****************技能脚本CastSkillScrrenEffect专用****开始****************/
    public static bool inCastSkillScreenEffect = false;  // 是否放技能演出时屏幕正在变黑
    /// <summary>
    /// Transforms moved to the CastSkillPlayer layer while the screen is black;
    /// ResetCastSkillEffects puts each back on Effect or Hero and empties the list.
    /// </summary>
    private List<Transform>  castSkillEffectList = new List<Transform>();  //放技能时候需要mask的特效
    public static bool isBattleWin = false; // 是否战斗胜利
    /*****************技能脚本CastSkillScrrenEffect专用****结束*********************/

    public static bool isFirstPlay = false; //是否第一次玩该关卡

    /*****************Boss死亡专用****开始*********************/
    private int createIndex;
    /// <summary>
    /// Guard for BossDieEffect so the slow motion toggles only on a real change; StopLevel switches
    /// it off if it is still on.
    /// </summary>
    public static bool isPlayBossDieEffect = false;
    /// <summary>
    /// Taken from the main camera on first use and cached; if the camera has no BlurOptimized it
    /// stays null and SetBossDieEffect does nothing.
    /// </summary>
    private static UnityStandardAssets.ImageEffects.BlurOptimized blur;
    /*****************Boss死亡专用****结束*********************/

    private float checkFoolMeleeTimer = 0f;
    /// <summary>
    /// Latches once the guide event fires, so CheckFoolMelee returns at once for the rest of this
    /// object's life; Restart does not clear it.
    /// </summary>
    private bool hasShowFoolMeleeGuide = false;

    /// <summary>
    /// Registers the static instance as soon as the component wakes, so static helpers work from
    /// the first frame.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        // With the reference gone, IsFighting and the other state queries return false and
        // CanCastSkill returns true.
        instance = null;

        //保存玩家配置，包括新手引导。这里有可能是中途退出
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Releases each other scene's panel manager that exists, then leaves only the battle UI root
    /// active.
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

        UIPanelManagerLogin.SetUIActive(false);
        UIPanelManagerMainCity.SetUIActive(false);
        UIPanelManagerBattle.SetUIActive(true);
        UIPanelManagerClub.SetUIActive(false);
        UIPanelManagerWarhighest.SetUIActive(false);
    }

    /// <summary>
    /// Has to run before the load and preload steps, which read waveData, the level ID and the
    /// monster configuration set up here.
    /// </summary>
    public override void InitializeLevel()
    {
        panelManager = UIPanelManagerBattle.GetInstance();
        base.InitializeLevel();

        waveData = StaticDataCenter.GetBattleNormalTemplate(Main.waveID);

        // 跨服的战斗地图数据从服务器获取，需要特殊处理
        if (Main.battleType == BattleType.WARHIGHEST_BATTLE)
        {
            if (WarhighestDataCenter.curEnterWaveData != null)
            {
                waveData.mapID = WarhighestDataCenter.curEnterWaveData.mapId;
            }

            // 巅峰战场专用关卡
            Main.levelID = WarhighestDataCenter.curEnterLevelID;
        }

        // Both ratios begin with the wave row; each mode correction below multiplies them in basis
        // points, so a ratio of 10000 leaves them unchanged.
        enemyHpRatio = waveData.hpRatio;
        enemyAttackRatio = waveData.atkRatio;
        // 城堡活动难度修正
        if (Main.IsInClubPveBattle())
        {
            ClubBattleTemplateVO templateVO = ClubBattleTemplateVODataCenter.GetTemplateVO(ClubBattleDataCenter.myCastleId,true);

            enemyHpRatio = enemyHpRatio * templateVO.PVEFightRatio / 10000;
            enemyAttackRatio = enemyAttackRatio * templateVO.PVEFightRatio / 10000;
        }
        // 巅峰战斗难度修正
        if (Main.IsInWarHighestPveBattle())
        {
            WarhighestFightRatioTemplateVO infoVO = WarhighestFightRatioTemplateVODataCenter.GetTemplateVO(WarhighestDataCenter.curEnterWaveData.waveIndex,true);
            // When no fight-ratio row exists for the entered wave index, the ratios stay as they
            // were.
            if (infoVO != null)
            {
                enemyHpRatio = enemyHpRatio * infoVO.fightRatio / 10000;
                enemyAttackRatio = enemyAttackRatio * infoVO.fightRatio / 10000;
            }
        }

        newMonsterId = waveData.newMonsterID;

        // Prepares the wave's monster setup before PreLoadEnemeys asks for the monster IDs.
        ConfigTemplateMethod.InitWaveMonsters(waveData);

        // Restart calls this again, so a retried fight starts a new record for the same level and
        // wave.
        WaveRecord.Init(Main.levelID, Main.waveID);
        
        // In INIT, Update does not touch the path lines until StartLevel moves to FORMATIONS.
        battleSceneState = EBattleState.INIT;
    }

    /// <summary>
    /// Adds a new TowerCtrl component to every tower mark's object and rebuilds the static list in
    /// mark order.
    /// </summary>
    public void CreateTowerList()
    {
        towerCtrlList.Clear();
        foreach (TowerMark mark in towerMarkList)
        {
            TowerCtrl ctrl = mark.gameObject.AddComponent<TowerCtrl>();
            towerCtrlList.Add(ctrl);
        }
    }

    // 主文件也要下载，暂时放这里
    public override void GetMainFilesToBeDownload()
    {
        // Starts loading the shared end-point and effect assets, then builds one end point per end
        // mark and the guard NPC, so they exist before the level starts.
        base.GetMainFilesToBeDownload();

        for (int i = 0; i < endPointResouces.Length; ++i)
        {
            AssetBundleLoader.GetInstance().LoadAsset(endPointResouces[i],null);
        }

        for (int i = 0; i < commonEffectRes.Length; ++i)
        {
            AssetBundleLoader.GetInstance().LoadAsset(commonEffectRes[i], null);
        }
        
        // 据点
        for (int i = 0; i < endMarkList.Count; ++i)
        {
            CreateEndPoint(endMarkList[i]);
        }
         
        // 守门小怪
        CreateNpc(npcMark);
    }

    /// <summary>
    /// Only loads the sound files; playback comes later in StartLevel (soundID1) and StartBattle
    /// (soundID2). It also fills levelData, which both of those read.
    /// </summary>
    public override void LoadSoundFile()
    {
        if (waveData != null)
        {
            AudioMgr.OnlyLoadSoundFile("yinxiao/a_zhandoukaishi");
            
            // 关卡背景音乐
            int id = waveData.levelID;
            levelData = StaticDataCenter.GetBattleLevelInfoTemplate(id);
            if (levelData != null)
            {
                SoundTemplateVO temp = SoundTemplateVODataCenter.GetTemplateVO(levelData.soundID1, true);
                if (temp != null)
                {
                    AudioMgr.OnlyLoadSoundFile(temp.soundName);
                }

                temp = SoundTemplateVODataCenter.GetTemplateVO(levelData.soundID2, true);
                if (temp != null)
                {
                    AudioMgr.OnlyLoadSoundFile(temp.soundName);
                }
            }
        }
    }

    /// <summary>
    /// Returns early without a LevelInfo, which skips first-play detection, tower setup and the
    /// auto-send setup.
    /// </summary>
    public override void InitLevelAttData()
    {
        if (LevelInfo.instance == null)
            return;

        PathfindingCenter pathCenter = LevelInfo.instance.gameObject.GetComponent<PathfindingCenter>();
        // The pathfinding component is added only when missing, so a reused level object never
        // gets a second one.
        if ( null == pathCenter)
        {
            LevelInfo.instance.gameObject.AddComponent<PathfindingCenter>();
        }

        JudgeFirstPlay();
        CreateTowerList();
        actorLoaded = 0;
        AutoSendHeroToBattle.Init(Main.waveID);
    }

    // 开始关卡
    public override void StartLevel()
    {
        // Used for the first entry and again by Restart: it resets mana, reopens the persistent
        // panels, runs the guide checks, returns to FORMATIONS and puts every hero-side actor into
        // its birth state.
        base.StartLevel();
        // levelData is filled by LoadSoundFile, which therefore has to run before this.
        AudioMgr.PlayBackGround(levelData.soundID1);
        InitWaveData();

        // 检查英雄自动上阵
        battlePanel = UIPanelManagerBattle.GetInstance().GetPanel("UIBattlePanel") as UIBattlePanel;
        BattleUISkillCtrl.Reset();

        // 常驻提示
        UIPanelManagerBattle.GetInstance().OpenPanel("BattleTipsSlider");
        UIPanelManagerBattle.GetInstance().OpenPanel("TalkTips");
        postedPanel = UIPanelManagerBattle.GetInstance().OpenPanel("UIPostedPanel") as UIPostedPanel;
        // 新手引导
        CheckBeginnersGuide();

        battleSceneState = EBattleState.FORMATIONS;

        // 英雄出生
        AllHeroBorn();
    }


    // 战斗重置
    public void Restart()
    {
        // Rolls the same fight back for a retry: stops effects and coroutines, clears spawn flags,
        // pools enemies and summons, resets towers, NPCs, end points and interactives, then reruns
        // StartLevel.
        battleSceneState = EBattleState.FORMATIONS;

        EffectPoolManager.StopAllEffect();
        StopLevel();

        allEnemySpawned = false;
        // Clearing the spawned flags lets CheckSpawn count from scratch when SpawnEnemy starts the
        // sub-waves again.
        foreach (WaveMonster wave_monster in ConfigTemplateMethod.GetMonsterConfig(waveData))
        {
            wave_monster.spawned = false;
        }

        // Runs before the hero loop, so heroes tempted to the enemy side are back in heroList when
        // that loop resets them.
        DeactiveAllEnmey();

        // 清空炮台状态
        foreach (TowerCtrl tc in towerCtrlList)
        {
            // A tower with a negative towerID loses its hero on retry; a tower with an ID keeps it
            // and shows the empty effect only when it has none.
            if (tc.towerID < 0)
            {
                ClearHero(tc);
            }
            tc.InitTower();
            if (tc.towerID >= 0 && tc.myHero == null)
            {
                tc.PlayNoHeroEffect();
            }
        }

        WaveRecord.Init(Main.levelID, Main.waveID);

        //帧同步后，输了不需要重置英雄
        for (int i = heroList.Count - 1; i >= 0; i--)
        {
            // Walks heroList from the end because DestoryMonster removes entries during the loop;
            // going forward would skip the entry after each removal.
            ActorAIBase actor = heroList[i] as ActorAIBase;
            actor.Clear();
            NpcAI npc = actor as NpcAI;
            if (npc != null)
            {
                if (npc.isNpc)
                {
                    // Guard NPCs go back to their guard position; every NpcAI is then
                    // re-initialised with its own role key and hero ID.
                    npc.transform.position = npc.guardPosition;
                }
                
                npc.Init(npc.playerKey, npc.heroTemp.heroID);
            }
            else if (typeof(SummonAI) == actor.GetType())
            {
                // Only actors whose exact type is SummonAI or EnemyAI go back to the monster pool;
                // any other actor is only cleared.
                DestoryMonster(actor);
            }
            else if (typeof(EnemyAI) == actor.GetType())
            {
                DestoryMonster(actor);
            }
        }

        foreach ( EndPointAI point in endPointList)
        {
            point.Init(point.actorInfo.myId);
        }

        TalkTipItemManager.GetInstance().DestroyAllTips();
        BattleTipsMgr.instance.HideNumTipObjects();

        // 重置其他交换元素
        for (int i = 0; i < interactiveList.Count; i++)
        {
            InteractiveMark mark = interactiveList[i];
            InteractiveAI prefab = mark.GetComponentInChildren<InteractiveAI>();
            if (prefab != null)
            {
                prefab.Init(mark.id);
            }
        }

        AutoSendHeroToBattle.Init(Main.waveID);

        BubbleDialogueLogic.StopAll();

        StartLevel();
    }

    /// <summary>
    /// Shared by Restart and WinLose: restores normal speed, returns highlighted skill effects to
    /// their layers, ends any boss-death slow motion and blur, and stops every coroutine on this
    /// object, including pending sub-wave spawns.
    /// </summary>
    public void StopLevel()
    {
        Main.SetGameSpeed(1.0f);
        ResetCastSkillEffects();

        if (isPlayBossDieEffect)
        {
            BossDieEffect(false);
        }

        StopAllCoroutines();
    }

    public void InitWaveData()
    {
        // Without wave data the static mana values from before stay as they are.
        if (waveData != null)
        {
            curMana = waveData.startMana;
            maxMana = waveData.manaCap;
            
        }
    }
    
    // 如果是最新未打的第一波，认为这次是第一次玩这关
    public void JudgeFirstPlay()
    {
        // Wave 100000 always counts as first play; the newest wave counts as first play only until
        // the IsNewNormalWavePlayed key holds 1, which this same call writes.
        if (Main.waveID == 100000)
        {
            //新手教程波次特殊处理
            isFirstPlay = true;
        }
        else if (RoleDataCenter.roleInfoData.roleWarBean.maxWave == Main.waveID)
        {
            // The key holds a single flag rather than one per wave ID.
            isFirstPlay = !(PlayerPrefs.GetInt("IsNewNormalWavePlayed", -1) == 1);
            if (isFirstPlay)
            {
                PlayerPrefs.SetInt("IsNewNormalWavePlayed", 1);
            }
        }
        else
        {
            isFirstPlay = false;
        }
    }

    //
    // 怪物初始化，预加载和内存驻留
    // 必须在怪物预加载之后列队
    public override void PreLoadEnemeys()
    {
        // Creates, initialises and at once pools one object per monster ID, so the pool holds one
        // ready instance of each before spawning starts.
        List<int> monsterIDs = ConfigTemplateMethod.GetMonsterIDs();

        for (int i = 0; i < monsterIDs.Count; i++)
        {
            int monsterID = monsterIDs[i];
            EnemyAI m = CreateMonster(monsterID) as EnemyAI;
            m.Init(monsterID);
            DestoryMonster(m);
        }
    }

    /// <summary>
    /// 进入引导波次，会在召唤进场的英雄
    /// 现在cg中会播放异形召唤，为了节省性能直接预加载召唤出的英雄
    /// </summary>
    public override void PreLoadNewGuideHeros()
    {
        // Preloads, with role key 0, each hero the GM table marks for automatic entry in this
        // wave.
        foreach (GMTemplateVO template in GMTemplateVODataCenter.instance.array)
        {
            if (template.wave == Main.waveID && template.heroAutoEnterBattleType > 0)
            {
                PreloadHero(0, template.itemID);
            }
        }
    }
    
    /// <summary>
    /// 预加载英雄
    /// </summary>
    public override bool PreLoadInHeros(bool force)
    {
        // When LevelTowerHero.Init fails this returns false and preloads nothing; force is passed
        // straight through.
        if (LevelTowerHero.Init(force))
        {
            // Slots left under PRELOAD_HERO_COUNT: with 4, one active hero and two preloads only
            // one more is created, and zero or less skips the loops.
            int remainLoad = PRELOAD_HERO_COUNT - heroList.Count - preloadList.Count;

            // 预加载所需英雄队列
            if (Main.IsInClubPveBattle()) {
                // This local heroList hides the inherited field only inside this branch;
                // PreloadHero still checks the battle's own hero list.
                List<ClubHeroHelpInfo> heroList = ClubBattleDataCenter.GetCastleHeroList();
                int count = 0;
                int maxCount = heroList.Count;
                while (remainLoad > 0) {
                    if (count >= maxCount) {
                        break;
                    }
                    // A hero already active or preloaded makes PreloadHero return false and uses
                    // no slot, so the loop moves to the next candidate until slots or candidates
                    // run out.
                    if (PreloadHero(heroList[count].rolekey, (int)heroList[count].heroDetailed.heroId))
                    {
                        remainLoad--;
                    }
                    ++count;
                }
            }
            else if (Main.IsInWarHighestPveBattle()) {
                List<HeroAttributeBean> heroList = WarhighestDataCenter.GetHerolist(WarhighestDataCenter.curEnterLevelID);
                int count = 0;
                int maxCount = heroList.Count;
                while (remainLoad > 0) {
                    if (count >= maxCount) {
                        break;
                    }
                    if (PreloadHero(heroList[count].key, (int)heroList[count].heroId))
                    {
                        remainLoad--;
                    }
                    ++count;
                }
            }
            else
            {
                
                List<HeroData> heroList = HeroDataCenter.GetHeroData();
                int count = 0;
                // The loop limit comes from GetHeroDataCount, and every hero here is created with
                // the player's own role key.
                int maxCount = HeroDataCenter.GetHeroDataCount();
                while (remainLoad > 0)
                {
                    if (count >= maxCount)
                    {
                        break;
                    }
                    if (PreloadHero(RoleDataCenter.roleInfoData.roleInfoBean.roleKey, heroList[count].heroTmpl.heroID))
                    {
                        remainLoad--;
                    }
                    ++count;
                }
            }

            return true;
        }
        return false;
    }

    // 如果没有预加载才预加载，数据中心保证第一次准备就绪时预加载设定的数量
    private bool PreloadHero(long roleKey, int heroID)
    {
        // Rejects a hero ID that is already active or that GetHeroFromPreload finds; otherwise
        // creates an inactive hero, parks it in the preload list and initialises it with the given
        // role key.
        foreach (ActorAIBase actor in heroList)
        {
            HeroAI hero = actor as HeroAI;
            if (hero != null && heroID == hero.heroTemp.heroID)
            {
                return false;
            }
        }

        if (GetHeroFromPreload(heroID, false) != null)
        {
            return false;
        }

        HeroAI h = CreateHero(heroID, false);
        h.Init(roleKey, heroID);
        return true;
    }

    #region 引导

    private void CheckBeginnersGuide()
    {
        // Trigger type 1 with ID 0 is used on entry; later calls use type 2 with the monster ID on
        // each spawn and type 3 when an enemy nears the end.
        AutoSendHeroToBattle.TryAutoSendHeroToBattle(Main.waveID, 1, 0);

        // 进副本引导侧边对话
        if (DialogueLogic.waveOpenDlg > 0)
        {
            DialogueLogic.PlayDialog(DialogueLogic.waveOpenDlg);
            // Set to -1 after playing, so the side dialogue plays once for each time it is set and
            // not again on Restart.
            DialogueLogic.waveOpenDlg = -1;
        }

        // 进副本对话
        TryOpenDialog(Main.waveID, EmDialogueType.enterBattleDlg, 0);

        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.EnterInstance, Main.waveID);
        if (BeginnersGuideLogic.isFirstPurpleHeroGuideEnable)
        {
            BeginnersGuideLogic.ProcessEvent(EmGuideEvent.NewFunctionOpened, 45);
        }

        if (Main.waveID == 100000)
        {
            // 新手波次，在英雄进场后直接战斗
            autoStartBattle = 5;
        }
    }

    #endregion

    // 英雄出生   
    public void AllHeroBorn()
    {
        // Covers every actor in heroList, NPCs and summons included.
        foreach (ActorAIBase actor in heroList)
        {
            actor.ChangeState(ActorStatus.Born);
        }
    }

    public void StartPrepare()
    {
        // Valid only from FORMATIONS; PREPARING then makes Update wait for AssetBundleLoader
        // before StartBattle, and a second call only logs an error.
        if (battleSceneState == EBattleState.FORMATIONS)
        {
            EffectController.PlayEffectRelease(92, this.transform.position);
            battleSceneState = EBattleState.PREPARING;
        }
        else
        {
            Debug.LogError("StartPrepare() is called when battleSceneState != EBattleState.FORMATIONS");
        }
    }

    // 检查是否可以放技能
    public static bool CanCastSkill()
    {
        // Without a battle object any cast is allowed; in battle only FIGHTING outside the
        // black-screen effect allows one.
        if (instance == null)
            return true;

        if (battleSceneState == EBattleState.FIGHTING && !inCastSkillScreenEffect)
            return true;

        return false;
    }

    public void StartBattle()
    {
        // Kill, death and spawn counters are zeroed before SpawnEnemy starts the sub-waves, so
        // nothing carries over from an earlier try.
        battleSceneState = EBattleState.FIGHTING;
        AudioMgr.PlaySound(27);
        AudioMgr.PlayBackGround(levelData.soundID2);
        enemyKilledNum = 0;
        enemyDiedNum = 0;
        totalMonsterNum = 0;
        enemySpawnedNum = 0;

        if (waveData != null)
        {
            // Holds the largest totalDuration among the sub-waves, e.g. 30000 and 45000 give
            // 45000, and goes to the battle panel with the end HP and mana values.
            int maxShowtimeSec = 0;
            foreach (WaveMonster wave_monster in ConfigTemplateMethod.GetMonsterConfig(waveData))
            {
                totalMonsterNum += wave_monster.monsterNum;
                if (wave_monster.totalDuration > maxShowtimeSec)
                    maxShowtimeSec = wave_monster.totalDuration;
            }
            //提交战斗面板初始血量配置
            battlePanel.InitBattlePanel(waveData.endHP, waveData.manaCap, waveData.startMana, maxShowtimeSec);

            limitTime = waveData.time;
            if (limitTime > 0)
            {
                battlePanel.ShowCountDownTime(0, limitTime);
            }
        }

        // 常驻提示
        UIPanelManagerBattle.GetInstance().OpenPanel("BattleTipsSlider");
        UIPanelManagerBattle.GetInstance().OpenPanel("TalkTips");

        PathfindingCenter.UpdateShowPathLine(false);

        // battleTime restarts at zero, while battleUnscaledTime keeps only the start stamp until
        // WinLose.
        battleTime = 0;
        battleUnscaledTime = (int)(Time.unscaledTime * 1000.0f);
        // ActorStartBattle ends with SpawnEnemy, so the sub-wave timers start here, before the
        // start-battle dialogue below.
        ActorStartBattle();
        if (TowerCtrl.selectedTower != null) TowerCtrl.selectedTower.StopNoHeroSelectEffect();
        // 进战斗对话
        if (TryOpenDialog(Main.waveID, EmDialogueType.startBattleDlg, -1))
        {
            battlePanel.tutorialCtrl.Pause(); //引导过程不能倒计时
        }
        BubbleDialogueLogic.TryOpenDialogue(EmBubbleDlgOpenEvent.StartBattle, Main.waveID);
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.StartBattle, Main.waveID);
    }

    /// <summary>
    /// Starts every interactive, refreshes the skill slots, starts only NPCs that are active in the
    /// hierarchy, starts each end point, then begins spawning.
    /// </summary>
    private void ActorStartBattle()
    {
        // 交互点
        foreach (InteractiveMark interactiveMark in this.interactiveList)
        {
            interactiveMark.GetComponentInChildren<InteractiveAI>().StartBattle();
        }

        ResetSkillUI();

        // 守门小怪
        for (int i = 0; i < heroList.Count; i++)
        {
            NpcAI npc = heroList[i] as NpcAI;
            if (npc != null && npc.gameObject.activeInHierarchy)
            {
                npc.StartBattle();
            }
        }

        foreach (EndPointAI endPoint in endPointList)
        {
            endPoint.StartBattle();
        }

        //出怪阶段
        SpawnEnemy(waveData);
    }

    // 创造目标点
    public void CreateEndPoint(EndPointMark mark)
    {
        if (mark == null)
        {
            return;
        }
        
        // Reuses a preloaded end point with the mark's ID when one is found; otherwise builds one
        // on the Hero layer with a 100x200x100 collider centred 100 up, so the box's base sits at
        // the object's origin.
        EndPointAI point = GetHeroFromPreload(mark.id, true) as EndPointAI;
        if (point == null)
        {
            GameObject pointObject = new GameObject();
            pointObject.name = "EndPoint" + mark.id;
            pointObject.layer = LayerMask.NameToLayer("Hero");
            if (pointObject.GetComponent<BoxCollider>() == null)
            {
                BoxCollider endBoxCollider = pointObject.AddComponent<BoxCollider>();
                endBoxCollider.size = new Vector3(100f, 200f, 100f);
                endBoxCollider.center = new Vector3(0, 100, 0);
            }
            point = pointObject.AddComponent<EndPointAI>();
        }

        endPointList.Add(point);

        if (point != null)
        {
            point.transform.parent = mark.transform;
            point.transform.localScale = Vector3.one;
            point.transform.localPosition = Vector3.zero;
            point.transform.localRotation = Quaternion.identity;
            point.gameObject.SetActive(true);
            // Parenting with zero local position and identity rotation places the end point on its
            // mark; the guard angle is the mark's world yaw.
            point.guardAngle = mark.transform.rotation.eulerAngles.y;
            point.Init(mark.id);
        }
    }

    // 创建NPC
    public void CreateNpc(NpcMark mark)
    {
        if (mark == null)
        {
            return;
        }

        // A non-zero defenseModeNPC in the wave replaces the mark's ID, and the mark itself is
        // changed.
        if (waveData.defenseModeNPC != 0)
        {
            npcMark.id = waveData.defenseModeNPC;
        }

        // Reuses a preloaded NPC or builds one parented to the mark; only a newly built NPC is
        // added to heroList here, and none is built when the hero template is missing.
        npcAI = GetHeroFromPreload(mark.id, true) as NpcAI;
        if (npcAI == null)
        {
            HeroTemplateVO heroTemplate = StaticDataCenter.GetHeroTemplate(npcMark.id);
            if (heroTemplate != null)
            {
                GameObject npcObject = new GameObject();
                npcObject.name = "NPC_" + heroTemplate.heroID;

                npcObject.transform.parent = npcMark.transform;
                npcObject.transform.localScale = Vector3.one;
                npcObject.transform.localPosition = Vector3.zero;
                npcObject.layer = LayerMask.NameToLayer("Hero");

                npcAI = npcObject.AddComponent<NpcAI>();
                npcAI.isNpc = true;
                npcAI.isCampHero = true;
                heroList.Add(npcAI);
            }
        }

        if (npcAI != null)
        {
            npcAI.guardAngle = npcMark.transform.rotation.eulerAngles.y;
            // NPCs are initialised with role key 0 and the mark's ID.
            npcAI.Init(0, npcMark.id);
        }
    }
    /// <summary>
    /// Returns null when the hero template is missing. With active the hero joins heroList and is
    /// enabled; otherwise it is moved into the preload list. New objects get the running
    /// createIndex in their name, e.g. Hero_1001_7, so names stay unique.
    /// </summary>
    public HeroAI CreateHero(int heroID, bool active = true)
    {
        HeroTemplateVO heroTemplate = StaticDataCenter.GetHeroTemplate(heroID);

        if (heroTemplate != null)
        {
            HeroAI hero = GetHeroFromPreload(heroTemplate.heroID, active) as HeroAI;
            if (hero == null)
            {
                GameObject heroObject = new GameObject();
                heroObject.name = "Hero_" + heroID + "_" + (++createIndex);
                if (heroObject.GetComponent<BoxCollider>() == null)
                {
                    BoxCollider endBoxCollider = heroObject.AddComponent<BoxCollider>();
                    endBoxCollider.size = new Vector3(100f, 200f, 100f);
                    endBoxCollider.center = new Vector3(0, 100, 0);
                }
                hero = heroObject.AddComponent<HeroAI>();
                hero.isCampHero = true;
                heroObject.layer = LayerMask.NameToLayer("Hero");
            }

            if (active)
            {
                heroList.Add(hero);
                hero.gameObject.SetActive(true);
            }
            else
            {
                MoveHeroToPreload(hero);
            }

            return hero as HeroAI;
        }
        return null;
    }

    /// <summary>
    /// Creates an active hero, parents it to the tower at zero local offset and initialises it,
    /// then moves the tower to the Tower layer and seats the hero; the birth sound plays only in
    /// FORMATIONS or FIGHTING.
    /// </summary>
    public void CreateHero(TowerCtrl tower, long roleKey, int heroID)
    {
        HeroAI hero = CreateHero(heroID);

        if (hero != null)
        {
            hero.transform.parent = tower.transform;
            hero.transform.localScale = Vector3.one;
            hero.transform.localPosition = Vector3.zero;
            hero.Init(roleKey, heroID);
            if (tower != null)
            {
                tower.gameObject.layer = LayerMask.NameToLayer("Tower");
                tower.SendHero(hero);
            }

            if(IsFormation() || IsFighting())
                AudioMgr.PlaySound(hero.heroTemp.chusheng);
        }
    }

    /// <summary>
    /// Drops the hero's skill slot and moves the hero into the preload list. If that leaves at
    /// least two preloads, or more than 10 heroes and preloads together, the oldest preload is
    /// released, destroyed and unused assets are unloaded; with one preload already, removing a
    /// hero makes two, so the first is freed.
    /// </summary>
    void RemoveHero(HeroAI heroAI)
    {
        if (heroAI == null)
        {
            Debug.LogError("RemoveHero heroAI = null");
            return;
        }

        skillAIHeroList.Remove(heroAI.skillAI as SkillAIHero);

        MoveHeroToPreload(heroAI);
        heroList.Remove(heroAI);

        // 创建阵营小怪，不要增加这里的引用计数

        if (preloadList.Count + heroList.Count > 10 || preloadList.Count >= 2)
        {
            // 释放引用计数
            heroAI = preloadList[0] as HeroAI;
            // Only a HeroAI preload is released before destruction; other actor types are
            // destroyed directly.
            if (heroAI != null)
            {
                heroAI.Release();
            }
            Destroy(preloadList[0].gameObject);
            preloadList.RemoveAt(0);
            Resources.UnloadUnusedAssets();
        }
    }

    // 创建召唤兽或者分身
    public void CreateSummon(SkillEffectTemplateVO skillEffectTempVO, Vector3 posBirth, ActorAIBase summoner)
    {
        // skillEffectTempVO.param1 召唤怪物id
        // skillEffectTempVO.param2 召唤怪物数量
        int monsterId = skillEffectTempVO.attribute;

        /* 
         	参数类型（param1）	描述	数据格式	客户端处理	服务端处理
            1	召唤怪物	召唤出一个帮助与英雄的怪物	param1 为怪物 ID	返回云图 ID，障碍物否	进攻
            2	召唤出原英雄的分身，发起攻击的怪物	召唤出自身的分身帮助攻击（分身血量为 10%）	
         */
        if (summoner is EnemyAI)
        {
            // An enemy summoner spawns an ordinary enemy on the path nearest the birth point at
            // the summoner's path distance, and it counts toward enemySpawnedNum; the monster ID
            // comes from the effect's attribute.
            int pathID = PathfindingCenter.GetClosestPathId((summoner as EnemyAI).curPathDistance, posBirth);

            CreateMonster(monsterId, pathID, (summoner as EnemyAI).curPathDistance, posBirth);
            return;
        }

        // On the hero side an NpcAI summons directly, while a SummonAI passes on its own summoner,
        // so a summon's summons belong to the original NPC.
        NpcAI npc = summoner as NpcAI;
        if (npc == null)
        {
            // 召唤的怪物建立在宿主中
            npc = (summoner as SummonAI).summoner;
            if (npc == null)
            {
                Debug.LogError("CreateSummon: summoner is not hero." + summoner.name);
                return;
            }
        }

        // CreateMonster already puts the summon in heroList and names it; renaming here takes a
        // second createIndex.
        SummonAI s = CreateMonster(monsterId, true) as SummonAI;
        s.name = "summon_" + monsterId + "_" + (++createIndex);
        s.InitSummonData(skillEffectTempVO, posBirth, npc);
        s.Init(monsterId);

        s.reportMonster.monsterCount++;
    }

    /// <summary>
    /// Path-bound enemy creation used by sub-waves and enemy summons: an unknown ID only logs,
    /// otherwise the enemy is taken from the pool, given its path before Init and counted, and each
    /// spawn may start a monster dialogue and an auto-send check.
    /// </summary>
    private void CreateMonster(int monsterId, int pathID, float pathDist, Vector3 posBirth)
    {
        MonsterTemplateVO monsterTemplate = StaticDataCenter.GetMonsterTemplate(monsterId);
        if (monsterTemplate == null)
        {
            Debug.LogError("在monster表中没有id = " + monsterId);
            return;
        }

        AudioMgr.PlaySound(monsterTemplate.chusheng);
        EnemyAI m = CreateMonster(monsterId) as EnemyAI;
        m.InitPath(pathID, pathDist, posBirth);
        m.Init(monsterId);
        m.reportMonster.monsterCount++;
        enemySpawnedNum++;

        // 新怪物出现，如果有该怪物的对话，则进入对话
        TryOpenDialog(Main.waveID, EmDialogueType.battlingDlg, monsterId);

        //怪物出现时，
        AutoSendHeroToBattle.TryAutoSendHeroToBattle(Main.waveID, 2, monsterId);
    }

    /// <summary>
    /// Returns an actor for the requested side: a pooled object is re-enabled, a new one starts
    /// empty. A component of the other side is destroyed and replaced, so a pooled enemy can come
    /// back as a summon. The actor joins heroList or enemyList at once; Init is left to the caller.
    /// </summary>
    public ActorAIBase CreateMonster(int monsterId, bool isCampHero = false)
    {
        GameObject monsterObject = null;
        LevelInfo li = LevelInfo.instance;
        // Reuse a pooled object for this monster ID when one exists. The pool is shared by both
        // sides, so parent and layer are set for this side on every object, new or pooled.
        if (monsterObjectQueue.ContainsKey(monsterId) && monsterObjectQueue[monsterId].Count > 0)
        {
            monsterObject = monsterObjectQueue[monsterId].Dequeue();
            monsterObject.SetActive(true);
        }
        else
        {
            monsterObject = new GameObject();

            monsterObject.transform.localScale = Vector3.one;
        }

        if (isCampHero)
        {
            // Without a LevelInfo the object is left at the scene root.
            monsterObject.transform.parent = li == null ? null : li.transform;
            monsterObject.layer = LayerMask.NameToLayer("Hero");
        }
        else
        {
            monsterObject.transform.parent = li == null ? null : li.enemyRoot;
            monsterObject.layer = LayerMask.NameToLayer("Enemy");
        }

        if (isCampHero)
        {
            monsterObject.name = "summon_" + monsterId + "_" + (++createIndex);

            SummonAI summonAI = monsterObject.GetComponent<SummonAI>();
            if (summonAI == null)
            {
                ActorAIBase actorAI = monsterObject.GetComponent<ActorAIBase>();
                if (actorAI != null)
                {
                    Destroy(actorAI);
                }

                summonAI = monsterObject.AddComponent<SummonAI>();
            }
            summonAI.isCampHero = true;
            instance.heroList.Add(summonAI);
            return summonAI;
        }
        else
        {
            monsterObject.name = "enemy_" + monsterId + "_" + (++createIndex);
            EnemyAI enemyAI = monsterObject.GetComponent<EnemyAI>();
            if (enemyAI == null)
            {
                ActorAIBase actorAI = monsterObject.GetComponent<ActorAIBase>();
                if (actorAI != null)
                {
                    Destroy(actorAI);
                }

                enemyAI = monsterObject.AddComponent<EnemyAI>();
            }

            enemyAI.isCampHero = false;
            instance.enemyList.Add(enemyAI);
            return enemyAI;
        }
    }

    /// <summary>
    /// Disables the object and hands it to RemoveMonster for pooling; null is ignored.
    /// </summary>
    public static void DestoryMonster(ActorAIBase actorAI)
    {
        if (actorAI == null)
            return;

        actorAI.gameObject.SetActive(false);
        RemoveMonster(actorAI);
    }


    /// <summary>
    /// The side comes from isCampHero, so the actor must be in the list that matches that flag, or
    /// it is not pooled. A second call finds it gone from its list and returns before enqueueing it
    /// twice.
    /// </summary>
    public static void RemoveMonster(ActorAIBase actorAI)
    {
        int monsterId = actorAI.actorInfo.myId;
        if (actorAI.isCampHero)
        {
            if (!instance.heroList.Contains(actorAI))
                return;
            instance.heroList.Remove(actorAI);
        }
        else
        {
            if (!instance.enemyList.Contains(actorAI))
                return;
            instance.enemyList.Remove(actorAI);
        }
        
        // The pool key is actorInfo.myId, so an object returns under the ID it was initialised
        // with; the queue for an ID is made on its first return.
        if (!monsterObjectQueue.ContainsKey(monsterId))
        {
            Queue<GameObject> queue = new Queue<GameObject>();
            monsterObjectQueue.Add(monsterId, queue);
        }
        monsterObjectQueue[monsterId].Enqueue(actorAI.gameObject);
    }

    // 用于判断游戏内的状态
    public static bool IsInitializing()
    {
        // Each state query returns false without a battle object, whatever value the static state
        // still holds.
        if (instance == null) { return false; }
        return battleSceneState == EBattleState.INIT;
    }
    public static bool IsFormation()
    {
        if (instance == null) { return false; }
        return battleSceneState == EBattleState.FORMATIONS;
    }
    public static bool IsFighting()
    {
        if (instance == null) { return false; }
        return battleSceneState == EBattleState.FIGHTING;
    }
    public static bool IsEnd()
    {
        if (instance == null) { return false; }
        return battleSceneState == EBattleState.END;
    }

    public void SendHero(TowerCtrl ctrl, long roleKey, int heroID)
    {
        CreateHero(ctrl, roleKey, heroID);
    }

    /// <summary>
    /// Does nothing when the tower has no seated hero; otherwise pools the hero through RemoveHero
    /// before the tower lets go of it.
    /// </summary>
    public void ClearHero(TowerCtrl ctrl)
    {
        if (ctrl != null && ctrl.myHero != null)
        {
            RemoveHero(ctrl.myHero);
            ctrl.RemoveHero();
        }
    }

    /// <summary>
    /// Returns the object of the first enemy with that monster ID, or null; entries that are not
    /// EnemyAI are skipped.
    /// </summary>
    private GameObject CheckIfHasEnemy(int id)
    {
        foreach (ActorAIBase a in enemyList)
        {
            EnemyAI m = a as EnemyAI;
            if (m != null && m.enemyTemp.monsterID == id)
            {
                return m.gameObject;
            }
        }
        return null;
    }
    // 刷怪
    public void SpawnEnemy(BattleNormalSetVO temp)
    {
        // Fires onWaveStartSpawnE and starts one coroutine per sub-wave of temp, clearing each
        // spawned flag first; a null temp spawns nothing.
        if (waveData == null)
        {
            Debug.LogError("Wave id not found!");
        }
		
        if (temp != null)
        {
            if (onWaveStartSpawnE != null)
            {
                onWaveStartSpawnE(temp.waveID);
            }

        foreach (WaveMonster subWave in ConfigTemplateMethod.GetMonsterConfig(temp))
            {
                subWave.spawned = false;
                StartCoroutine(SpawnSubwave(subWave));
            }
        }
    }

    /// <summary>
    /// Waits beginTime ms, then creates monsterNum enemies with generateInterval ms between them
    /// and no wait after the last; beginTime 2000, 3 monsters and interval 500 spawn at 2.0, 2.5
    /// and 3.0 seconds. WaitForSeconds uses scaled time, so slow motion stretches the schedule.
    /// </summary>
    IEnumerator SpawnSubwave(WaveMonster subWave)
    {
        yield return new WaitForSeconds((float)subWave.beginTime / 1000);
        int spawnCount = 0;
        while (spawnCount < subWave.monsterNum)
        {
            CreateMonster(subWave.monsterID, subWave.pathID, 0, Vector3.zero);
            spawnCount++;
            if (spawnCount == subWave.monsterNum)
            {
                break;
            }
            yield return new WaitForSeconds((float)subWave.generateInterval / 1000);
        }
        subWave.spawned = true;
        CheckSpawn(waveData);
    }

    /// <summary>
    /// allEnemySpawned turns true only when no sub-wave is left unspawned; an empty configuration
    /// also counts as all spawned.
    /// </summary>
    void CheckSpawn(BattleNormalSetVO wave)
    {
        allEnemySpawned = true;
        foreach (WaveMonster subWave in ConfigTemplateMethod.GetMonsterConfig(wave))
        {
            if (!subWave.spawned)
            {
                allEnemySpawned = false;
                break;
            }
        }
    }

    /// <summary>
    /// Looks up the BloodPackage panel only while a cached reference is missing, then shows it if
    /// hidden and restarts its animation, stopping any others on that component.
    /// </summary>
    public static void ShowEndPointHurtEffect()
    {
        if (bloodPanel == null || bloodPanelAni == null)
        {
            // 预加载会创造没有动画机的实例， 这是要检查panel是否创建，如果没创建，则去取
            UIPanelCtrlBase panel = UIPanelManagerBattle.GetInstance().TryGetPanel("BloodPackage");
            if (panel != null)
            {
                bloodPanel = panel.gameObject;
                bloodPanelAni = bloodPanel.GetComponentInChildren<Animation>();
            }
        }

        if (bloodPanelAni != null)
        {
            if (!bloodPanel.activeInHierarchy)
            {
                bloodPanel.SetActive(true);
            }

            bloodPanelAni.Play(PlayMode.StopAll);
        }
    }

    /// <summary>
    /// Compares squared distances, which keeps the order of real distances without a square root;
    /// ties keep the first end point found, and an empty list gives null.
    /// </summary>
    public static EndPointAI FindClosestEndPoint(Vector3 pos)
    {
        EndPointAI closestEndPoint = null;
        float closestEndPointDist = 0;
        foreach (EndPointAI endPoint in instance.endPointList)
        {
            float curDist = Vector3.SqrMagnitude(endPoint.transform.position - pos);
            if (closestEndPoint == null || closestEndPointDist > curDist)
            {
                closestEndPoint = endPoint;
                closestEndPointDist = curDist;
            }
        }

        return closestEndPoint;
    }

    /// <summary>
    /// Each call raises the died and killed counts by one; only DAILY_KILL pushes them to the daily
    /// panel.
    /// </summary>
    public static void EnemyKilled()
    {
        instance.enemyDiedNum = instance.enemyDiedNum + 1;
        instance.enemyKilledNum = instance.enemyKilledNum + 1;
        if (Main.gameMode == EBattleGameMode.DAILY_KILL)
        {
            battlePanel.uiDaily.SetEnemykilled(instance.enemyKilledNum, instance.enemyDiedNum);
        }
    }

    /// <summary>
    /// Any call ends the fight as a loss.
    /// </summary>
    public static void NPCDead(NpcAI npcai)
    {
        instance.WinLose(false);
    }

    private void DeactiveAllEnmey()
    {
        // DestoryMonster removes the first entry every time, so the loop drains the list. A hero
        // tempted to the enemy side is in it too: Clear ends its temptation, which moves it back
        // to the heroes.
        while (enemyList.Count > 0)
        {
            ActorAIBase m = enemyList[0];
            m.Clear();
            DestoryMonster(m as EnemyAI);
        }
    }

    /// <summary>
    /// Ignored once END; wins when all sub-waves are done and spawns equal deaths, so 20 wave
    /// enemies plus 2 enemy summons need 22 deaths.
    /// </summary>
    public static void CheckWinLose()
    {
        if (battleSceneState == EBattleState.END)
            return;

        if (instance.allEnemySpawned && (SafeInt)instance.enemySpawnedNum == instance.enemyDiedNum)
        {
            instance.WinLose(true);
        }
    }

    /// <summary>
    /// Sets END first so CheckWinLose and the FIGHTING branch of Update stop, then stops the level.
    /// On a loss each enemy gets a win; each actor in heroList gets the real result. The unscaled
    /// stamp becomes elapsed milliseconds before the record is sent.
    /// </summary>
    public void WinLose(bool isWin)
    {
        battleSceneState = EBattleState.END;

        isBattleWin = isWin;
        StopLevel();

        if (isWin)
        {
            AudioMgr.PlaySound(18);
        }
        else
        {
            AudioMgr.PlaySound(35);
            foreach (ActorAIBase actor in enemyList)
            {
                actor.WinLose(true);
            }
        }

        foreach (ActorAIBase actor in heroList)
        {
            actor.WinLose(isWin);
        }

        battleUnscaledTime = (int)(Time.unscaledTime * 1000.0f) - battleUnscaledTime;

        SendBattleRecord();
    }

    private void SendBattleRecord()
    {
        //教程波次
        if (Main.waveID == 100000)
        {
            // Wave 100000 ends with rewards from the guide logic and sends no wave record.
            WarGCHandler.GC_War_End(BeginnersGuideLogic.GetNewbeWaveRewards());
            return;
        }

        if (waveData != null)
        {
            switch (Main.gameMode)
            {
                case EBattleGameMode.NORMAL:
                case EBattleGameMode.STAR_TIME:
                    // For skyLevelType 1 the third value reported is the kill count; otherwise it
                    // is EndPointAI.heart.
                    if (waveData.skyLevelType == 1)
                    {
                        WaveRecord.BattleEnd(battleTime, battleUnscaledTime, enemyKilledNum);
                    }
                    else
                    {
                        WaveRecord.BattleEnd(battleTime, battleUnscaledTime, EndPointAI.heart);
                    }

                    WarGCHandler.CG_War_Report(WaveRecord.instance);
                    break;

                case EBattleGameMode.NPC:
                    // The NPC mode reports the guard NPC's current HP.
                    WaveRecord.BattleEnd(battleTime, battleUnscaledTime, npcAI.actorInfo.curHp);
                    WarGCHandler.CG_War_Report(WaveRecord.instance);
                    break;

                case EBattleGameMode.DAILY_KILL:
                    WarDailyGCHandler.CG_WarDaily_End_Kill();
                    break;
                case EBattleGameMode.DAILY_BOSS:
                    WarDailyGCHandler.CG_WarDaily_End_Boss(bossAI);
                    break;
                case EBattleGameMode.DAILY_NPC:
                    WarDailyGCHandler.CG_WarDaily_End_NPC(npcAI);
                    break;
            }
        }
    }

    // 选中炮台后调出炮台界面
    public void OpenSelectTower(Vector3 curPosition, TowerCtrl tower)
    {
        if (postedPanel != null)
        {
            curSelectTower = tower;
            postedPanel.OnTowerSelect(tower);
        }
    }

    // 取消炮台选中后关闭炮台界面
    public void HideSelectTower(TowerCtrl tower)
    {
        // Clears the current selection and tells the posted panel the tower lost focus.
        if (battlePanel != null)
        {
            curSelectTower = null;
            postedPanel.OnLostFocusEvent(tower);
        }
    }

    public static void ShowEnergyBall(Vector3 posFrom, int mana)
    {
        if (instance == null)
            return;
        if (battlePanel != null)
        {
            battlePanel.ShowEnergyBall(posFrom, mana);
        }
    }

    /// <summary>
    /// Returns 100 when no battle object exists, otherwise the static pool.
    /// </summary>
    public static float CurrentMana()
    {
        if (instance == null)
            return 100;

        return curMana;
    }

    /// <summary>
    /// The raw amount goes through StaticDataCenter.GetMana before it is added, then the sum is
    /// clamped to 0..maxMana: with 90 held, a cap of 100 and GetMana giving 30, mana becomes 100.
    /// Nothing changes while no battle panel exists.
    /// </summary>
    public static void ChangeMana(int mana)
    {
        if (battlePanel != null)
        {
            curMana += StaticDataCenter.GetMana(mana);
			if (curMana > maxMana)
			    curMana = maxMana;
            if (curMana < 0)
                curMana = 0;
            battlePanel.ChangeSkillSlider(maxMana, curMana);
        }
    }

    public void ResetSkillUI()
    {
        for (int i = 0; i < skillAIHeroList.Count; i++)
        {
            battlePanel.ChangeHeroSkillUI(i, skillAIHeroList[i]);
        }
    }
    /// <summary>
    /// Inserts before the first entry with a lower skillOrder, so the list runs from high to low
    /// and equal orders keep arrival order: orders 5 and 3 plus a new 4 become 5, 4, 3. Slots
    /// refresh here only while fighting; ActorStartBattle refreshes them otherwise.
    /// </summary>
    public void AddHeroSkill(SkillAIHero skillAIHero)
    {
        // 从小到大排序
        for (int i = 0; i < skillAIHeroList.Count; i++)
        {
            if (skillAIHero.myActor == skillAIHeroList[i].myActor)
            {
                return;
            }
            if (skillAIHero.skillOrder > skillAIHeroList[i].skillOrder)
            {
                skillAIHeroList.Insert(i, skillAIHero);
                if (IsFighting())
                {
                    ResetSkillUI();
                }
                return;
            }
        }

        skillAIHeroList.Add(skillAIHero);

        if (IsFighting())
        {
            ResetSkillUI();
        }
    }

    /// <summary>
    /// Works only in FIGHTING: puts the transform and all its children on the CastSkillPlayer layer
    /// and remembers it for the reset.
    /// </summary>
    public void SetCastSkillEffects(Transform trans)
    {
        if (battleSceneState != EBattleState.FIGHTING)
            return;

        MUtils.SetAllChildLayer(trans, LayerMask.NameToLayer("CastSkillPlayer"));
        castSkillEffectList.Add(trans);
    }
    /// <summary>
    /// Objects with EffectData go back to the Effect layer and all others to Hero, whatever layer
    /// they had before.
    /// </summary>
    public void ResetCastSkillEffects()
    {
        foreach (Transform trans in castSkillEffectList)
        {
            if (trans.GetComponent<EffectData>() != null)
            {
                MUtils.SetAllChildLayer(trans, LayerMask.NameToLayer("Effect"));
            }
            else
            {
                MUtils.SetAllChildLayer(trans, LayerMask.NameToLayer("Hero"));
            }
        }

        castSkillEffectList.Clear();
    }

    // 释放技能时屏幕都变黑
    public void CastSkillScreenEffects(ActorAIBase myActor, bool show)
    {
        // Freezes or restores everyone but the caster: animations go to speed 0 and updates stop
        // while shown, and both come back at 1 when hidden; uninitialised actors are skipped. The
        // flag set here also stops Update's battle clock and blocks CanCastSkill.
        battlePanel.ShowCastSkillBlack(show);
        if (show)
        {
            inCastSkillScreenEffect = true;
        }
        else
        {
            inCastSkillScreenEffect = false;
        }

        if (show)
        {
            SetCastSkillEffects(myActor.transform);
        }
        else
        {
            ResetCastSkillEffects();
        }

        foreach (ActorAIBase actor in heroList)
        {
            if (!actor.Equals(myActor))
            {
            	if (!actor.isInited)
                    continue;

                if (show)
                {
                    actor.actorAnim.ChangeCurAniSpeed(0);
                    actor.canUpdate = false;
                }
                else
                {
                    actor.actorAnim.ChangeCurAniSpeed(1);
                    actor.canUpdate = true;
                }
            }
        }

        // Every initialised enemy is frozen or restored, with no exception for the caster.
        foreach (ActorAIBase actor in enemyList)
        {
            if (!actor.isInited)
                continue;

            if (show)
            {
                actor.actorAnim.ChangeCurAniSpeed(0);
                actor.canUpdate = false;
            }
            else
            {
                actor.actorAnim.ChangeCurAniSpeed(1);
                actor.canUpdate = true;
            }
        }
    }

    /// <summary>
    /// Acts only on a change: switching on slows the game by BOSS_DIE_SLOW_SCALE, switching off
    /// restores speed and turns the blur off. The blur strength is driven separately through
    /// SetBossDieEffect.
    /// </summary>
    public static void BossDieEffect(bool active)
    {
        if (isPlayBossDieEffect == active)
            return;

        isPlayBossDieEffect = active;
        Main.SetGameSlow(isPlayBossDieEffect, BOSS_DIE_SLOW_SCALE);
        if (!active)
        {
            SetBossDieEffect(0);
        }
    }
    // 1~0
    public static void SetBossDieEffect(float size)
    {
        // A size at or below 0 turns the blur off; above 0 it is clamped to 1 and doubled, so 0.3
        // gives blurSize 0.6 and 1.5 gives 2.0. Shader, downsample and iterations are set only
        // when the blur is switched on.
        if (blur == null)
        {
            blur = Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>();
        }

        if (blur != null)
        {
            if (size <= 0)
            {
                blur.enabled = false;
            }
            else
            {
                if (!blur.enabled)
                {
                    blur.blurShader = Shader.Find("Hidden/FastBlur");
                    blur.enabled = true;
                    blur.downsample = 0;
                    blur.blurIterations = 1;
                }

                if (size > 1.0f)
                {
                    size = 1.0f;
                }

                blur.blurSize = size * 2.0f;
            }
        }
    }

    void Update()
    {
        // Path lines are updated in every state but the enum's zero value and INIT, and shown only
        // in FORMATIONS.
        if (battleSceneState != 0 &&
            battleSceneState != EBattleState.INIT)
        {
            PathfindingCenter.UpdateShowPathLine(IsFormation());
        }

        if (battleSceneState == EBattleState.FORMATIONS)
        {
            if (autoStartBattle > 0)
            {
                autoStartBattle--;
                if (autoStartBattle == 0)
                {
                    // Calls Fight on the posted panel and then closes that panel.
                    UIPostedPanel.instance.Fight();
                    UIPanelManagerBattle.GetInstance().ClosePanel("UIPostedPanel", false);
                }
            }
        }
        else if (battleSceneState == EBattleState.PREPARING)
        {
            // Stays in PREPARING until AssetBundleLoader reports all loads done, so StartBattle
            // runs on the first frame after loading ends.
            if (AssetBundleLoader.IsLoadAssetOver())
            {
                StartBattle();
            }
        }
        else if (battleSceneState == EBattleState.FIGHTING)
        {
            // Returning here halts the clock, time limit and checks while the screen is black, so
            // skill cutscenes use no battle time.
            if (inCastSkillScreenEffect)
            {
                return;
            }

            battleCounter++;
            // The frame delta in ms is truncated each frame: at 60 fps 16.67 becomes 16, so
            // battleTime runs slightly behind scaled time.
            battleTime += (int)(Time.deltaTime * 1000);

            if (battleCounter % 6 == 0)
            {
                // int.MinValue means no end-distance check point is set for this wave.
                if (AutoSendHeroToBattle.enemyEndDistCheckPoint != int.MinValue)
                {
                    if (IsMonsterCloseToEnd(AutoSendHeroToBattle.enemyEndDistCheckPoint))
                    {
                        AutoSendHeroToBattle.TryAutoSendHeroToBattle(Main.waveID, 3, 0);
                    }
                }
            }

            // 时间达到条件退出
            if (limitTime > 0)
            {
                // On timeout the daily kill and boss modes count as a win and every other mode as
                // a loss; the countdown is still refreshed on that frame.
                if (limitTime <= battleTime)
                {
                    // 每日挑战的“击杀要塞模式”，如果在“坚持时限”之前未达成目标怪物数量，则仍算成功
                    //每日挑战的“击杀要塞模式”， param1为目标怪物数量
                    //每日挑战的“点杀首领模式”， param1为目标BOSS ID，param2为击杀数量，为1

                    if (Main.gameMode == EBattleGameMode.DAILY_KILL || Main.gameMode == EBattleGameMode.DAILY_BOSS)
                    {
                        WinLose(true);
                    }
                    else
                    {
                        WinLose(false);
                    }
                }
                battlePanel.ShowCountDownTime(battleTime, limitTime);   
            }
            CheckFoolMelee();
        }
    }

    public void CheckFoolMelee()
    {
        if (hasShowFoolMeleeGuide)
            return;

        // Only wave 204 is watched, through the hero seated on the tower at the guide's melee
        // position; a position of -1 or beyond the tower list turns the check off.
        if (Main.waveID != 204)
        {
            return;
        }

        int firstFoolMeleeGuideMeleePos = BeginnersGuideLogic.firstFoolMeleeGuideMeleePos;
        if (firstFoolMeleeGuideMeleePos > -1)
        {
            if (towerCtrlList.Count > firstFoolMeleeGuideMeleePos)
            {
                HeroAI meleeHero = towerCtrlList[firstFoolMeleeGuideMeleePos].myHero;
                if (meleeHero == null)
                {
                    return;
                }

                // Time adds up only while IsMeleeAttackedInIdle holds and resets otherwise, so the
                // guide event fires once after more than FOOL_TIME of unbroken condition.
                if (meleeHero.IsMeleeAttackedInIdle())
                {
                    checkFoolMeleeTimer += Time.deltaTime;
                    if (checkFoolMeleeTimer > FOOL_TIME)
                    {
                        Debug.Log(checkFoolMeleeTimer);
                        checkFoolMeleeTimer = 0;
                        hasShowFoolMeleeGuide = true;
                        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.NewFunctionOpened, 503);
                    }
                }
                else
                {
                    checkFoolMeleeTimer = 0;
                }
            }
        }
    }

    /// <summary>
    /// 切换阵营
    /// change==true，怪物切换给玩家
    /// change==false，玩家切换给怪物
    /// </summary>
    /// <param name="actor"></param>
    public static void ChangeTeam(ActorAIBase actor, bool change)
    {
        // Moves an actor between enemyList and heroList and flips isCampHero. For an EnemyAI
        // change true moves it to the heroes and false back; for any other actor change true moves
        // it to the enemies and false back. An actor already on the target side, or in neither
        // list, is left alone. Alive actors in a fight switch to AssaultBack.
        EnemyAI e;
        bool isEnemy = (e = actor as EnemyAI) != null;
        if (instance.enemyList.Contains(actor))
        {
            if ((isEnemy && change) || (!isEnemy && !change))
            {
                instance.enemyList.Remove(actor);
                actor.isCampHero = true;
                instance.heroList.Add(actor);

                HpSliderMgr.instance.HideBattleHpSlider(actor.gameObject);
                actor.UpdateHpSlider();
                actor.ClearAttacker();

                if (actor.IsAlive() && IsFighting())
                {
                    actor.ChangeState(ActorStatus.AssaultBack);
                }
            }
        }
        else if (instance.heroList.Contains(actor))
        {
            if ((isEnemy && !change) || (!isEnemy && change))
            {
                instance.heroList.Remove(actor);
                actor.isCampHero = false;
                instance.enemyList.Add(actor);

                HpSliderMgr.instance.HideBattleHpSlider(actor.gameObject);
                actor.UpdateHpSlider();
                actor.ClearAttacker();

                if (actor.IsAlive() && IsFighting())
                {
                    actor.ChangeState(ActorStatus.AssaultBack);
                }
            }
        }
    }
    
    /// <summary>
    /// Returns the battle's own list object, so changes made by a caller change the battle's list.
    /// </summary>
    public static List<ActorAIBase> GetEnemyList()
    {
        return instance.enemyList;
    }

    public static List<ActorAIBase> GetHeroList()
    {
        return instance.heroList;
    }

    /// <summary>
    /// True as soon as any enemy has less remaining path than dist; an empty list gives false.
    /// </summary>
    public static bool IsMonsterCloseToEnd(int dist)
    {
        foreach (ActorAIBase a in instance.enemyList)
        {
            // A hero tempted to the enemy side is in the list too; it walks no path.
            EnemyAI m = a as EnemyAI;
            if (m != null)
            {
                if (m.RemainPathDistance() < dist)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Dialogue cache for the wave in cachedWaveID; monsterDialogArray holds pairs of monster ID
    /// then dialogue ID.
    /// </summary>
    private WaveDialogueTemplateVO waveDialogueTmpl;
    private int[] monsterDialogArray;
    private EmDialogueType dlgType;
    /// <summary>
    /// Chooses the dialogue ID by type: fixed fields for start, win and entry, or the first pair
    /// matching the monster while battling. Other types and misses keep ID 0, which still goes to
    /// PlayDialog. dlgType is stored only when a dialogue plays, for OnDialoguePlayEnd.
    /// </summary>
    public bool TryOpenDialog(int waveID, EmDialogueType dialogType, int monsterID)
    {
        CacheDialogueData(waveID);
        if (waveDialogueTmpl == null) 
            return false;

        // 得到获取的对话ID
        int dlgId = 0;
        if (dialogType == EmDialogueType.startBattleDlg)
        {
            dlgId = waveDialogueTmpl.warBegan;
        }
        else if (dialogType == EmDialogueType.battleWinDlg)
        {
            dlgId = waveDialogueTmpl.warEnd;
        }
        else if (dialogType == EmDialogueType.enterBattleDlg)
        {
            dlgId = waveDialogueTmpl.enterWar;
        }
        else if (dialogType == EmDialogueType.battlingDlg)
        {
            if (monsterDialogArray != null)
            {
                for (int i = 0; i < monsterDialogArray.Length; i += 2)
                {
                    if (monsterDialogArray[i] == monsterID)
                    {
                        dlgId = monsterDialogArray[i + 1];
                        break;
                    }
                }
            }
        }

        if (DialogueLogic.PlayDialog(dlgId, true, OnDialoguePlayEnd))
        {
            dlgType = dialogType;
            return true;
        }

        return false;
    }

    private int cachedWaveID;
    /// <summary>
    /// Parses waring once per wave ID: entries split on '|', each read as 'monsterID,dialogueID'
    /// digit by digit, so '3001,15|3002,16' gives [3001,15,3002,16]. An entry with no comma keeps
    /// dialogue ID -1. A waveID equal to the stored one, including the starting 0, returns at once.
    /// </summary>
    private void CacheDialogueData(int waveID)
    {
        if (cachedWaveID == waveID)
            return;
        cachedWaveID = waveID;

        waveDialogueTmpl = WaveDialogueTemplateVODataCenter.GetTemplateVO( waveID);
        if (waveDialogueTmpl == null) return;
        if (!String.IsNullOrEmpty(waveDialogueTmpl.waring))
        {
            string[] warings = waveDialogueTmpl.waring.Split('|');
            int index = 0;
            monsterDialogArray = new int[warings.Length * 2];
            foreach(string warning in warings)
            {
                int monsterID = 0;
                int warningId = -1;
                foreach(char c in warning)
                {
                    if (c == ',' && warningId < 0) warningId = 0; 
                    else
                    {
                        // c - '0' turns a digit character into its value, so '3' then '0' build 3
                        // and then 30.
                        if (warningId < 0) monsterID = monsterID * 10 + c - '0';
                        else warningId = warningId * 10 + c - '0';
                    }
                }
                monsterDialogArray[index] = monsterID;
                monsterDialogArray[index + 1] = warningId;
                index += 2;
            }           
        }
        else
        {
            monsterDialogArray = null;
        }
    }


    /// <summary>
    /// 对话播放完毕后的具体表现
    /// </summary>
    public void OnDialoguePlayEnd()
    {
        if (dlgType == EmDialogueType.startBattleDlg)
        {
            battlePanel.tutorialCtrl.Resume();
        }
        else if(dlgType == EmDialogueType.battleWinDlg)
        {
            // 进结算界面
            UIPanelManagerBattle.GetInstance().ClearPanel(false);
            UIPanelManagerBattle.GetInstance().OpenPanel("FbJieSuanUIpanel",BattleFieldDataCenter.battleJieSuanMsg);
            BattleFieldDataCenter.battleJieSuanMsg = null;
        }
    }
    /// <summary>
    /// Clears static references so the next battle rebuilds them and sets the state to NONE. A half
    /// release keeps heroes and end points as preloads and keeps shared assets loaded; a full
    /// release drops the shared asset references and destroys end points. Monsters, the NPC and
    /// preloaded hero resources are unloaded in both cases.
    /// </summary>
    public override void Release(bool half = false)
    {
        base.Release(half);

        skillAIHeroList.Clear();

        battlePanel = null;
        postedPanel = null;
        curSelectTower = null;

        waveData = null;
        levelData = null;
        
        bloodPanel = null;
        bloodPanelAni = null;

        battleSceneState = EBattleState.NONE;

        LevelTowerHero.Release();

        UnloadMonstersAssets();
        UnloadNpcAsset();
        UnloadPreloadHeroRes();

        if (half)
        {
            // 将英雄归位置，清除效果
            for (int i = 0; i < heroList.Count;)
            {
                // The index moves on only when nothing was removed, so RemoveAt never skips an
                // entry; afterwards only non-hero actors are left, and UnloadHeroAssets releases
                // them.
                HeroAI hero = heroList[i] as HeroAI;
                if (hero != null)
                {
                    MoveHeroToPreload(hero);
                    heroList.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
            UnloadHeroAssets();
            // 清除终点
            foreach (ActorAIBase actor in endPointList)
            {
                MoveHeroToPreload(actor);
            }
            endPointList.Clear();
        }
        else
        {
            for (int i = 0; i < endPointResouces.Length; ++i)
            {
                AssetBundleLoader.GetInstance().RemoveAssetRefCount(endPointResouces[i]);
            }

            for (int i = 0; i < commonEffectRes.Length; ++i)
            {
                AssetBundleLoader.GetInstance().RemoveAssetRefCount(commonEffectRes[i]);
            }
            UnloadHeroAssets();
            UnloadEndPointAsset();
        }
        EffectPoolManager.DestroyAllEffect();
    }

    /// <summary>
    /// Releases each actor from the end of the list, then empties it and drops the guard NPC
    /// reference.
    /// </summary>
    void UnloadHeroAssets()
    {
        for(int i=heroList.Count-1;i>=0;--i)
        {
            heroList[i].Release();
        }
        heroList.Clear();
        // 清除守卫小怪引用
        npcAI = null;
    }

    void UnloadEndPointAsset()
    {
        foreach (EndPointAI endPoint in endPointList)
        {
            endPoint.Release();
            Destroy(endPoint.gameObject);
        }
        endPointList.Clear();
    }

    /// <summary>
    /// Breaks right after removing the NPC from heroList, so the foreach never continues over the
    /// changed list.
    /// </summary>
    void UnloadNpcAsset()
    {
        if (npcAI == null)
            return;
        foreach (ActorAIBase actor in heroList)
        {
            // 如果是NPC，直接清除即可
            if (actor == npcAI)
            {
                actor.Release();
                heroList.Remove(npcAI);
                npcAI = null;
                break;
            }
        }
    }

    /// <summary>
    /// Releases every pooled actor and then every live enemy, empties both collections and forgets
    /// the boss.
    /// </summary>
    void UnloadMonstersAssets()
    {
        foreach (Queue<GameObject> queue in monsterObjectQueue.Values)
        {
            if (queue != null)
            {
                while (queue.Count > 0)
                {
                    GameObject prefab = queue.Dequeue();
                    ActorAIBase enemy = prefab.GetComponent<ActorAIBase>();
                    if (enemy != null)
                    {
                        enemy.Release();
                    }
                }
            }
        }
        monsterObjectQueue.Clear();

        foreach (ActorAIBase enemy in enemyList)
        {
            enemy.Release();
        }
        enemyList.Clear();
        bossAI = null;
    }
}
