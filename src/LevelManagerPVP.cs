/*
 * Replays a precomputed PVP fight from PvpDataCenter, which holds both sides' hero lists and a
 * list of battles; each battle pits the current left hero against the current right hero and
 * carries its result and its rounds. StartLevel resets indexes, mana and buff lists, spawns one
 * hero per side and loads the first battle with StartBattle. StartGame and NextRound then drive
 * StartRound, but only once both actors report isActionEnd; when the rounds run out, StopRound
 * plays the win or lose animations. NextBattle clears the losing side, advances that side's hero
 * index and respawns until no battles remain, then AllBattleOver lets Update open a result panel
 * once asset loading finishes. Two cameras are merged into one for normal play and split apart
 * during skill screen effects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelManagerPVP : LevelManagerBase
{
	/// <summary>
	/// Values of the public state field. StartLevel sets STATE_START_SCREEN, StartScreenOver moves
	/// to STATE_IN_BATTLE, and AllBattleOver sets STATE_BATTLE_OVER, which stops StartRound,
	/// NextRound and StartBattle from playing further rounds.
	/// </summary>
	public const int STATE_START_SCREEN = 1;
	public const int STATE_IN_BATTLE = 2;
	public const int STATE_BATTLE_OVER = 3;
	public const int STATE_TO_QUIT = 4;
	/// <summary>
	/// Replaced by StartBattle with the rounds of pvpBattleList[battleIndex] and indexed by
	/// roundIndex.
	/// </summary>
	List<PVPRoundInfo> roundInfoList;//当前战斗回合信息
	private int myCurIndex = 0;//进攻方第几个英雄
	private int enemyCurIndex = 0;//被攻击方第几个英雄
	private int battleIndex = 0;//第几组英雄战斗，是英雄之间的战斗，不是回合战斗
	private int roundIndex = 0;//第几回合

    //角色蓝量 总共40点
    public const float MaxMpNum = 40f;

    /// <summary>
    /// Bit flags tested against PVPRoundInfo.attackType with a bitwise AND, so one round can carry
    /// several. For example, attackType 65 (1 | 64) is a skill round played by the enemy actor,
    /// because IS_DEFEND_ROUND is set.
    /// </summary>
    public const int IS_SKILL = 1 << 0;
    public const int IS_CRIT = 1 << 1;
    public const int IS_DODGE = 1 << 2;
    public const int IS_BLOCK = 1 << 3;

    public const int IS_BUFF = 1 << 4;
    public const int IS_BUFF_DAMAGE = 1 << 5;

	public const int IS_DEFEND_ROUND = 1 << 6;
	public const int IS_INIT_ROUND = 1 << 7;
	
	/// <summary>
	/// Compared with battleWin. BATTLE_WIN makes the left (my) hero win and the enemy hero get
	/// cleared, BATTLE_LOSE is the reverse, and BATTLE_DRAW clears both.
	/// </summary>
	public const int BATTLE_WIN = 0;
	public const int BATTLE_LOSE = 1;
	public const int BATTLE_DRAW = 2;

	/// <summary>
	/// Set by StartLevel and nulled by Release. pvpPanelInit is set in InitializeLevel, passed to
	/// PVPResultPanel and reset after that panel opens.
	/// </summary>
	public static PvpPanel pvpPanel = null;
	public static bool pvpPanelInit = false;
	/// <summary>
	/// Carry each side's mana from one hero to the next. ClearMyHero or ClearEnemyHero stores the
	/// leaving actor's curMp here, and the next Create call passes it to the panel and to Init.
	/// StartLevel resets both to 0.
	/// </summary>
	public static int myMp = 0;
	public static int enemyMp = 0;
	
	/// <summary>
	/// True while the current round is a defend round played by the enemy actor; IsLastSkillRound
	/// compares it with the next round.
	/// </summary>
	private bool isEnemyTurn = false;//当前被攻击方
	private int battleWin = 0;//第几组战斗的结果

	PvpActorAI myActorAI = null;//当前进攻方
	PvpActorAI enemyActorAI = null;//当前被攻击方

	/// <summary>
	/// 技能特殊的屏幕效果
	/// </summary>
	public static bool inCastSkillScreenEffect = false;
	public const float CAST_SKILL_TIME_SCALE = 0.1f;

	// 合并两个摄像机的渲染层，以便可以同时渲染两侧角色。
	private Camera myCamera;
	private Camera enemyCamera;
	/// <summary>
	/// Layers that both cameras render, computed in GetTwoCamera before their masks are merged, and
	/// reused by CastSkillScreenEffects.
	/// </summary>
	private int layerMaskEffects;

	//position
	Vector3 myBronPos = new Vector3(-400f, DEFAULT_HORIZON, 0f);
	Vector3 myFightPos = new Vector3(-150f, DEFAULT_HORIZON, 0f);
	
	/// <summary>
	/// Mirror images of my positions on the same horizon. Actors are placed at the born position,
	/// and Init receives the fight position.
	/// </summary>
	Vector3 enemyBronPos = new Vector3(400f, DEFAULT_HORIZON, 0f);
	Vector3 enemyFightPos = new Vector3(150f, DEFAULT_HORIZON, 0f);

	public int state;
	
	/// <summary>
	/// Keyed by zero-based hero index, while buff messages carry a one-based heroIndex. StartLevel
	/// creates one entry per hero and empties existing ones, so entries survive a Replay.
	/// </summary>
	private Dictionary<int, List<int>> myBuffList = new Dictionary<int, List<int>>();//我方每个英雄的buff列表
	private Dictionary<int, List<int>> enemyBuffList = new Dictionary<int, List<int>>();//敌方每个英雄的buff列表
	
	public const int DEFAULT_HORIZON = -100;

	/// <summary>
	/// 记录加载过的spine模型的角色
	/// </summary>
	private List<PvpActorAI> myActorList = new List<PvpActorAI>();
	/// <summary>
	/// Cached actors, where the list position equals the hero index. Indexes only grow by one, so a
	/// Create call either reuses the entry at the index or appends exactly at it.
	/// </summary>
	private List<PvpActorAI> enemyActorList = new List<PvpActorAI>();
	
	public static LevelManagerPVP instance;
	
	private void Awake()
	{
		instance = this;
	}

	// Caution:
	// LevelManagerPVP.instance这一成员只在PVP战斗界面存在时会被赋值（在Awake中），故如果有脚本初始为，
	// 想取得PVP场景的LevelManagerPVP实例，不可能通过instance来实现。
	private void OnDestroy()
	{
		instance = null;
	}
	
	/// <summary>
	/// 初始化副本场景用到的UIPanel
	/// </summary>
	public override void InitUIPanel()
	{
		// Releases the other UI managers and leaves only the battle UI active.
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

	/// <summary>
	/// 预加载关卡中需要的对象
	/// </summary>
	public override void InitializeLevel()
	{
		// Assigned before the base call, so panelManager is already the battle manager when
		// base.InitializeLevel runs.
		panelManager = UIPanelManagerBattle.GetInstance();
		
		base.InitializeLevel();
		
		// ChangeCamera and CastSkillScreenEffects dereference both cameras, so they depend on this
		// lookup having found them.
		GetTwoCamera();
		pvpPanelInit = true;
	}

	
	//初始化战斗及开始战斗
	public override void StartLevel()
	{
		// roundIndex is not reset here because StartBattle resets it when it loads each battle.
		state = STATE_START_SCREEN;
		myCurIndex = enemyCurIndex = 0;
		myMp = enemyMp = 0;
		isEnemyTurn = false;
		battleIndex = 0;
		pvpPanel = UIPanelManagerBattle.GetInstance().OpenPanel("PVPPanel") as PvpPanel;
		AudioMgr.PlaySound(34);
		AudioMgr.PlayBackGround(100003);

		FbWaveDetailUIpanel.isGoingToPvpInPve = false;
		UIOrnamentPickChoosePlayerPanel.isGoingToPvp = false;
		//buff
		for (int i = 0; i < PvpDataCenter.rightInfo.heroBeanList.Count; i++)
		{
			if (!enemyBuffList.ContainsKey(i))
			{
				enemyBuffList.Add(i, new List<int>());
			}
			else
			{
				enemyBuffList[i].Clear();
			}
		}
		for (int i = 0; i < PvpDataCenter.leftInfo.heroBeanList.Count; i++)
		{
			if (!myBuffList.ContainsKey(i))
			{
				myBuffList.Add(i, new List<int>());
			}
			else
			{
				myBuffList[i].Clear();
			}
		}

		// Init must run before the Create calls, which fill the panel through InitHeroInfo.
		pvpPanel.Init();

		// My hero is created first, so the pair is normally linked in CreateEnemyHero, where
		// myActorAI already exists.
		CreateMyHero();
		CreateEnemyHero();

		//记录战斗开启对话
		if (PvpDataCenter.pvpType == EmPVPType.PVE)
		{
			TryOpenDialog(Main.waveID, EmDialogueType.startBattleDlg);
		}

		// StartBattle indexes pvpBattleList, so an empty list only logs an error here; StartGame
		// later calls AllBattleOver for the same case.
		if (PvpDataCenter.pvpBattleList.Count > 0)
		{
			StartBattle();
		}
		else
		{
			Debug.LogError("PvpDataCenter.pvpBattleList.Count==0");
			battleWin = BATTLE_WIN;
		}
	}

	public bool IsInBattle()
	{
		return state == STATE_IN_BATTLE;
	}

	
	/// <summary>
	/// Only the first call switches to the in-battle state and opens the tips slider; later calls
	/// while in battle do nothing.
	/// </summary>
	public void StartScreenOver()
	{
		if (state!=STATE_IN_BATTLE)
		{
			state = STATE_IN_BATTLE;
			UIPanelManagerBattle.GetInstance().OpenPanel("BattleTipsSlider");
		}
	}

	//重播
	public void Replay()
	{
		// Clearing stores the actors' mana in myMp and enemyMp, but StartLevel resets both to 0.
		// The first heroes then reuse their cached actors at index 0.
		pvpPanel.ClearHeroList();
		ClearMyHero();
		ClearEnemyHero();
		StartLevel();
	}
	
	//创建己方角色
	public void CreateMyHero()
	{
		PvpPlayerInfo leftInfo = PvpDataCenter.leftInfo;
		// When the index is past the hero list, nothing is created and myActorAI keeps its value,
		// which is null after ClearMyHero.
		if (leftInfo.heroBeanList.Count > myCurIndex)
		{
			HeroBean heroBean = leftInfo.heroBeanList[myCurIndex];
			HeroTemplateVO heroTemplateVO = StaticDataCenter.GetHeroTemplate(heroBean.heroId);
			//buff
			List<int> buffIDList = null;
			if (myBuffList.ContainsKey(myCurIndex))
			{
				buffIDList = myBuffList[myCurIndex];
			}
			pvpPanel.InitHeroInfo(true, leftInfo.name, heroBean.baseHp, heroBean.traitLv, (int)heroBean.fightCap, heroBean.skillNum, heroTemplateVO, buffIDList, myMp);
			
			// Order of sources: cached actor for this index, then an actor taken from the preload
			// pool, then an empty GameObject with a new PvpActorAI.
			if (myCurIndex < myActorList.Count)
			{
				myActorAI = myActorList[myCurIndex];
				myActorAI.gameObject.SetActive(true);
			}
			else
			{
				myActorAI = GetHeroFromPreload(heroTemplateVO.heroID, true) as PvpActorAI;
				if (myActorAI == null)
				{
					GameObject myHeroGo = new GameObject();
					myActorAI = myHeroGo.AddComponent<PvpActorAI>();
				}
				myActorList.Add(myActorAI);
			}
			myActorAI.name = "Hero_Player_" + myCurIndex;

			if (LevelInfo.instance != null)
			{
				myActorAI.transform.parent =LevelInfo.instance.dynamicRoot;
			}
			myActorAI.transform.localScale = Vector3.one;
			// Faces +x toward the enemy side, while enemy actors face Vector3.left.
			myActorAI.transform.rotation = Quaternion.LookRotation(Vector3.right);
			myActorAI.transform.localPosition = myBronPos;
			myActorAI.gameObject.SetActive(true);
			myActorAI.Init(true, heroTemplateVO, myFightPos, heroBean.baseHp, myMp);
			
			if (enemyActorAI != null)
			{
				enemyActorAI.enemyActorAI = myActorAI;
				myActorAI.enemyActorAI = enemyActorAI;
			}
		}
	}

	/// <summary>
	/// 清理己方角色
	/// </summary>
	public void ClearMyHero()
	{
		// The panel icon is cleared for the index being left, and the actor's remaining mana is
		// kept for the next hero.
		pvpPanel.ClearOneHeroIcon(true, myCurIndex);

		if (myActorAI != null)
		{
			myActorAI.Clear();
			myActorAI.gameObject.SetActive(false);
			myMp = myActorAI.curMp;
			myActorAI = null;
		}
	}

	/// <summary>
	/// 清理敌方角色
	/// </summary>
	public void ClearEnemyHero()
	{
		pvpPanel.ClearOneHeroIcon(false, enemyCurIndex);
		
		if (enemyActorAI != null)
		{
			enemyActorAI.Clear();
			enemyActorAI.gameObject.SetActive(false);
			enemyMp = enemyActorAI.curMp;
			enemyActorAI = null;
		}
	}

	/// <summary>
	/// 创建敌方角色
	/// </summary>
	public void CreateEnemyHero()
	{
		PvpPlayerInfo rightInfo = PvpDataCenter.rightInfo;
		if (rightInfo.heroBeanList.Count > enemyCurIndex)
		{
			HeroBean heroBean = rightInfo.heroBeanList[enemyCurIndex];
			HeroTemplateVO heroTemplateVO = StaticDataCenter.GetHeroTemplate(heroBean.heroId);
			//buff
			List<int> buffIDList = null;

			if (heroBean == null || heroTemplateVO == null)
			{
				Debug.LogError("Can't find enemy, index="+ enemyCurIndex + ", heroID="+ heroBean.heroId);
				return;
			}

			if (enemyBuffList.ContainsKey(enemyCurIndex))
			{
				buffIDList = enemyBuffList[enemyCurIndex];
			}
			pvpPanel.InitHeroInfo(false, rightInfo.name, heroBean.baseHp, heroBean.traitLv, (int)heroBean.fightCap, heroBean.skillNum, heroTemplateVO, buffIDList, enemyMp);

			// Enemy actors come only from the cache or a new empty GameObject; the preload pool is
			// used only for my side.
			if (enemyCurIndex < enemyActorList.Count)
			{
				enemyActorAI = enemyActorList[enemyCurIndex];
				enemyActorAI.gameObject.SetActive(true);
			}
			else
			{
				GameObject enemyGo = new GameObject();
				enemyActorAI = enemyGo.AddComponent<PvpActorAI>();

				enemyActorList.Add(enemyActorAI);
			}
			if (enemyActorAI == null)
			{
				Debug.LogError("Create enemy failed, index="+ enemyCurIndex + ", heroID=" + heroBean.heroId);
				return;
			}

			enemyActorAI.name = "Hero_Enemy_" + enemyCurIndex;

			if (LevelInfo.instance != null)
			{
				enemyActorAI.transform.parent = LevelInfo.instance.dynamicRoot;
			}

			enemyActorAI.transform.localScale = Vector3.one;
			enemyActorAI.transform.rotation = Quaternion.LookRotation(Vector3.left);
			enemyActorAI.transform.localPosition = enemyBronPos;
			enemyActorAI.gameObject.SetActive(true);
			enemyActorAI.Init(false, heroTemplateVO, enemyFightPos, heroBean.baseHp, enemyMp);
			
			if (myActorAI != null)
			{
				enemyActorAI.enemyActorAI = myActorAI;
				myActorAI.enemyActorAI = enemyActorAI;
			}
		}
	}

	
	/// <summary>
	/// Both actors must exist. If either is still acting, the call is dropped and no round starts.
	/// </summary>
	public void StartGame()
	{
		if (PvpDataCenter.pvpBattleList.Count > 0)
		{
			if (myActorAI.isActionEnd && enemyActorAI.isActionEnd)
			{
				StartRound();
			}
		}
		else
		{
			Debug.LogError("PVP StartGame: PvpDataCenter.pvpBattleList.Count == 0");
			AllBattleOver();
		}
	}
	
	/// <summary>
	/// 判断是否是最后一个回合
	/// </summary>
	/// <returns></returns>
	public bool IsLastRound()
	{
		if (roundIndex == roundInfoList.Count - 1)
		{
			return true;
		}
		return false;
	}

	
	/// <summary>
	/// 判断是不是最后一个技能回合
	/// </summary>
	/// <returns></returns>
	public bool IsLastSkillRound()
	{
		// True when this is the last round, when the next round switches sides, or when the next
		// round has no IS_SKILL bit. For example, with isEnemyTurn false and next attackType 1,
		// the defend test gives false and the skill bit is set, so the result is false; with next
		// attackType 65, the defend bit differs and the result is true.
		if (roundIndex == roundInfoList.Count - 1)
		{
			return true;
		}
		
		//isEnemyTurn != (下一回合是否防守回合)
		if (isEnemyTurn != ((roundInfoList[roundIndex + 1].attackType & IS_DEFEND_ROUND) != 0))
		{
			return true;
		}
		
		//下一个回合不是技能回合
		if ((roundInfoList[roundIndex + 1].attackType & IS_SKILL) == 0)
		{
			return true;
		}
		return false;
	}
	
	//开始下一回合
	public void NextRound()
	{
		// Calls made before both actors finish are dropped. Only a call made after both are done
		// advances roundIndex.
		if (state == STATE_BATTLE_OVER)
		{
			return;
		}
		if (!myActorAI.isActionEnd || !enemyActorAI.isActionEnd)
		{
			return;
		}
		roundIndex++;
		StartRound();
	}

	/// <summary>
	/// 开始一个回合
	/// </summary>
	public void StartRound()
	{
		if (state == STATE_BATTLE_OVER)
		{
			return;
		}
		
		// Past the last round the battle's outcome is played through StopRound.
		if (roundIndex >= roundInfoList.Count)
		{
			StopRound();
			return;
		}
		PVPRoundInfo round = roundInfoList[roundIndex];

		pvpPanel.SetRound(round.round);
		// The defend bit chooses which actor plays the round; the other actor is stopped.
		if ((round.attackType & IS_DEFEND_ROUND) != 0)//这一回合是否防守回合
		{
			//防守 我方停止动作
			myActorAI.StopRound();
			enemyActorAI.PlayRound(round);
			isEnemyTurn = true;
		}
		else
		{
			//进攻 敌方停止动作
			enemyActorAI.StopRound();
			myActorAI.PlayRound(round);
			isEnemyTurn = false;
		}
		
		// Only removals are applied at round start. Additions wait for CheckAddBuff, which runs
		// when an action plays.
		CheckRemoveBuff(round);
	}

	/// <summary>
	/// 检测移除buff
	/// </summary>
	/// <param name="roundInfo"></param>
	public void CheckRemoveBuff(PVPRoundInfo roundInfo)
	{
		// isMe is set when the message's isMe is 0, type 1 means add, and heroIndex 2 maps to key
		// 1. Unknown keys are ignored. Only the actor currently on stage is updated, while the
		// panel always gets that hero's list.
		foreach (PVPBuffInfo pvpBuffInfo in roundInfo.buffList)
		{
			bool isMe = pvpBuffInfo.isMe == 0;
			bool isAdd = pvpBuffInfo.type == 1;
			int index = pvpBuffInfo.heroIndex - 1;
			
			if (!isAdd)
			{
				if (isMe)
				{
					if (myBuffList.ContainsKey(index))
					{
						myBuffList[index].Remove(pvpBuffInfo.buffId);
						if (myCurIndex == index)
						{
							myActorAI.RemoveBuff(pvpBuffInfo.buffId);
						}
						pvpPanel.ChangeHeroBuff(isMe, myBuffList[index]);
					}
				}
				else
				{
					if (enemyBuffList.ContainsKey(index))
					{
						enemyBuffList[index].Remove(pvpBuffInfo.buffId);
						if (enemyCurIndex == index)
						{
							enemyActorAI.RemoveBuff(pvpBuffInfo.buffId);
						}
						pvpPanel.ChangeHeroBuff(isMe, enemyBuffList[index]);
					}
				}
			}
		}
	}

	/// <summary>
	/// 添加一个buff，每个回合播放一个动作的时候调用
	/// </summary>
	public void CheckAddBuff()
	{
		// roundIndex must still be within roundInfoList. List.Add keeps duplicates, so an id added
		// twice stays until two removals, because List.Remove drops one occurrence.
		PVPRoundInfo round = roundInfoList[roundIndex];
		foreach (PVPBuffInfo pvpBuffInfo in round.buffList)
		{
			bool isMe = pvpBuffInfo.isMe == 0;
			bool isAdd = pvpBuffInfo.type == 1;
			int index = pvpBuffInfo.heroIndex - 1;
			
			if (isAdd)
			{
				if (isMe)
				{
					if (myBuffList.ContainsKey(index))
					{
						myBuffList[index].Add(pvpBuffInfo.buffId);
						if (myCurIndex == index)
						{
							myActorAI.AddBuff(pvpBuffInfo.buffId);
						}
						pvpPanel.ChangeHeroBuff(isMe, myBuffList[index]);
					}
				}
				else
				{
					if (enemyBuffList.ContainsKey(index))
					{
						enemyBuffList[index].Add(pvpBuffInfo.buffId);
						if (enemyCurIndex == index)
						{
							enemyActorAI.AddBuff(pvpBuffInfo.buffId);
						}
						pvpPanel.ChangeHeroBuff(isMe, enemyBuffList[index]);
					}
				}
			}
		}
	}
	
	//角色显示自己拥有的buff
	public void ShowMyBuff(PvpActorAI actor)
	{
		// Any actor other than myActorAI is treated as the enemy. The indexer throws if the
		// current index has no entry, since entries are made only in StartLevel.
		List<int> buffIDList = null;
		if (actor == myActorAI)
		{
			buffIDList = myBuffList[myCurIndex];
		}
		else
		{
			buffIDList = enemyBuffList[enemyCurIndex];
		}

		foreach (int buffID in buffIDList)
		{
			actor.AddBuff(buffID);
		}
	}

	/// <summary>
	/// 结束回合 隐藏角色
	/// </summary>
	public void StopRound()
	{
		// On a draw the round display is set to 0. WinLose gets true for my actor only on
		// BATTLE_WIN and for the enemy only on BATTLE_LOSE, so both get false on a draw.
		if (battleWin == BATTLE_DRAW)
		{
			pvpPanel.SetRound(0);
		}
		
		if (myActorAI != null)
		{
			myActorAI.StopRound();
			myActorAI.WinLose(battleWin == BATTLE_WIN);
		}
		
		if (enemyActorAI != null)
		{
			enemyActorAI.StopRound();
			enemyActorAI.WinLose(battleWin == BATTLE_LOSE);
		}
	}
	
	/// <summary>
	/// 开始对战（一组）
	/// </summary>
	public void StartBattle()
	{
		// The result and rounds for battleIndex are loaded before the over-state check, so they
		// are updated even when no round is played.
		battleWin = PvpDataCenter.pvpBattleList[battleIndex].win;//战斗结果
		roundIndex = 0;
		roundInfoList = PvpDataCenter.pvpBattleList[battleIndex].roundInfoList;//回合列表

		//检查战斗是否已经结束
		if (state == STATE_BATTLE_OVER)
		{
			return;
		}

		PVPRoundInfo round = roundInfoList[roundIndex];
		
		pvpPanel.SetRound(round.round);
		// An init round is played through InitRound and then skipped by incrementing roundIndex.
		// With rounds [init, attack], StartRound later begins at index 1.
		if ((round.attackType & IS_INIT_ROUND) != 0)//第一回合是否为初始化的回合
		{
			if ((round.attackType & IS_DEFEND_ROUND) != 0)
			{
				//防守 我方停止动作
				myActorAI.StopRound();
				enemyActorAI.InitRound(round);
				isEnemyTurn = true;
			}
			else
			{
				//进攻 敌方停止动作
				enemyActorAI.StopRound();
				myActorAI.InitRound(round);
				isEnemyTurn = false;
			}
			roundIndex++;
		}
		
		CheckRemoveBuff(round);
	}

	/// <summary>
	/// 查找下一个角色（下一组）
	/// </summary>
	/// <param name="isHero"></param>
	public void NextBattle(bool isHero)
	{
		// On a draw, if either actor already reports its lose state, this returns without
		// advancing battleIndex.
		if (battleWin == BATTLE_DRAW)
		{
			//如果我方和敌方都进入失败状态了，则不再继续战斗
			if ((myActorAI != null && myActorAI.InLoseState()) || (enemyActorAI != null && enemyActorAI.InLoseState()))
			{
				return;
			}
		}
		
		// Clearing nulls the actor, and the null check below advances that side's index. For
		// example, on BATTLE_WIN only the enemy is cleared, enemyCurIndex goes from 0 to 1 and my
		// hero stays for the next battle.
		if (battleWin != BATTLE_LOSE)
		{
			ClearEnemyHero();
		}

		if (battleWin != BATTLE_WIN)
		{
			ClearMyHero();
		}

		battleIndex++;
		// When no battle remains, the fight ends without spawning anyone.
		if (battleIndex < PvpDataCenter.pvpBattleList.Count)
		{
			if (enemyActorAI == null)
			{
				//上一轮被攻击方死亡，换人
				enemyCurIndex++;
				CreateEnemyHero();
			}
			if (myActorAI == null)
			{
				//上一轮进攻方死亡，换人
				myCurIndex++;
				CreateMyHero();
			}
			StartBattle();
		}
		else
		{
			AllBattleOver();
		}
	}

	
	/// <summary>
	/// 跳过战斗
	/// </summary>
	public void SkipBattle()
	{
		// Skipping has effect only in STATE_IN_BATTLE.
		if (IsInBattle())
		{
			AllBattleOver();
		}
	}
	
	/// <summary>
	/// 所有战斗结束
	/// </summary>
	public void AllBattleOver()
	{
		// Runs its body once per fight; preSkipbattle hands the ending to Update.
		if (state != STATE_BATTLE_OVER)
		{
			state = STATE_BATTLE_OVER;
			preSkipbattle = true;
		}
	}

	private bool preSkipbattle = false;
	/// <summary>
	/// Polled every frame. The result panel waits until AssetBundleLoader reports loading done, and
	/// battleIndex is moved to the last battle first.
	/// </summary>
	void Update()
	{
		if (preSkipbattle && AssetBundleLoader.IsLoadAssetOver())
		{
			preSkipbattle = false;

			battleIndex = PvpDataCenter.pvpBattleList.Count - 1;

			OnBattleEndAnimationFinished();
		}
	}

	/// <summary>
	/// 结束动画播放完毕，打开结算界面
	/// </summary>
	public void OnBattleEndAnimationFinished()
	{
		// The first matching case wins, in this order: club PVP, PVP result, world boss,
		// settlement message, club boss. The settlement message is nulled after use so it opens
		// only once.
		if (Main.IsInClubPvpBattle())
		{
			UIPanelManagerBattle.GetInstance().OpenPanel("ClubFbResultPanel");
		}
		//打开结算界面
		else if (PvpDataCenter.pvpBattleResult != null)
		{
			UIPanelManagerBattle.GetInstance().OpenPanel("PVPResultPanel", pvpPanelInit);
			
			BeginnersGuideLogic.ProcessEvent(EmGuideEvent.BattleAccount, 0);
			pvpPanelInit = false;
		}
		else if (PvpDataCenter.worldBossBattleResult != null)
		{
			//世界BOSS结算
			UIPanelManagerBattle.GetInstance().OpenPanel("WorldBossResultPanel");
		}
		else if (BattleFieldDataCenter.battleJieSuanMsg != null)
		{
			UIPanelManagerBattle.GetInstance().OpenPanel("FbJieSuanUIpanel", BattleFieldDataCenter.battleJieSuanMsg);
			BattleFieldDataCenter.battleJieSuanMsg = null;
		}
		//军团BOSS大战结算
		else if (PvpDataCenter.clubBossBattleResult != null)
		{
			UIPanelManagerBattle.GetInstance().OpenPanel("ClubBossResultPanel");
		}
		else
		{
			Debug.LogError("PVP Battle End has no result.");
		}
	}

	private void GetTwoCamera()
	{
		// Cameras are looked up by name once; later calls return early while both references are
		// set.
		if (myCamera != null && enemyCamera != null)
		{
			return;
		}

		Camera[] cameraArray = Camera.allCameras;
		foreach (Camera camera in cameraArray)
		{
			if (camera.name == "PlayOneCamera")
			{
				enemyCamera = camera;
			}

			if (camera.name == "PlayTwoCamera")
			{
				myCamera = camera;
			}
		}

		if (myCamera != null && enemyCamera != null)
		{
			// Example: my mask 0b0110 and enemy mask 0b0011 give layerMaskEffects 0b0010 and a
			// merged my mask of 0b0111. The enemy camera is then disabled, so one camera draws
			// both sides.
			layerMaskEffects = myCamera.cullingMask & enemyCamera.cullingMask;
			myCamera.cullingMask |= enemyCamera.cullingMask;
			enemyCamera.enabled = false;
		}
	}
	
	/// <summary>
	/// 切换显示
	/// </summary>
	public void ChangeCamera(bool isMe, bool isChange)
	{
		// Depth 15 draws above depth 1. isChange toggles a Grayscale effect, if present, on the
		// camera that is not chosen.
		if (isMe)
		{
			myCamera.depth = 15f;
			enemyCamera.depth = 1f;
			
			UnityStandardAssets.ImageEffects.Grayscale effect = enemyCamera.gameObject.GetComponent<UnityStandardAssets.ImageEffects.Grayscale>();
			if (effect != null)
			{
				effect.enabled = isChange;
			}
		}
		else
		{
			myCamera.depth = 1f;
			enemyCamera.depth = 15f;
			
			UnityStandardAssets.ImageEffects.Grayscale effect = myCamera.gameObject.GetComponent<UnityStandardAssets.ImageEffects.Grayscale>();
			if (effect != null)
			{
				effect.enabled = isChange;
			}
		}
	}

	public void CastSkillScreenEffects(PvpActorAI skillCaster, bool show = false)
	{
		// Returns at once when the shared static flag already matches show, so repeated calls with
		// the same value do nothing.
		if (inCastSkillScreenEffect == show)
		{
			return;
		}

		inCastSkillScreenEffect = show;

		pvpPanel.ShowCastSkillBlack(show, skillCaster.isCampHero, skillCaster.skillIndex);

		if (show)
		{
			Main.SetGameSlow(true, CAST_SKILL_TIME_SCALE);

			int highDepth = show ? 15 : 2;
			// With the masks above, my mask 0b0111 loses the enemy layers (0b0100) and regains the
			// shared ones (0b0110). The enemy camera keeps drawing below with 0b0011 minus shared,
			// which is 0b0001.
			if (skillCaster.isCampHero)
			{
				myCamera.depth = highDepth;
				myCamera.cullingMask &= ~enemyCamera.cullingMask;
				myCamera.cullingMask |= layerMaskEffects;

				enemyCamera.depth = 1f;
				enemyCamera.cullingMask &= ~layerMaskEffects;
			}
			else
			{
				// For an enemy caster, my camera drops the enemy layers and goes below, and the
				// enemy camera draws on top with the shared layers added.
				myCamera.depth = 1f;
				myCamera.cullingMask &= ~enemyCamera.cullingMask;

				enemyCamera.depth = highDepth;
				enemyCamera.cullingMask |= layerMaskEffects;
			}
			enemyCamera.enabled = true;
		}
		else
		{
			// Restores normal speed and merges the enemy layers back into my camera, then disables
			// the enemy camera again.
			Main.SetGameSlow(false, CAST_SKILL_TIME_SCALE);

			myCamera.depth = 1f;
			myCamera.cullingMask |= enemyCamera.cullingMask;
			enemyCamera.enabled = false;
		}
	}
	
	/// <summary>
	/// 试图播放关卡的开始或胜利对话
	/// </summary>
	public bool TryOpenDialog(int waveID, EmDialogueType dialogType)
	{
		// Returns false when the wave has no dialog template. Otherwise it returns
		// DialogueLogic.PlayDialog's result; an unsupported type logs a warning and plays with
		// dialogID left at 0.
		WaveDialogueTemplateVO dialogVO = WaveDialogueTemplateVODataCenter.GetTemplateVO(waveID, false);
		if (dialogVO == null)
		{
			return false;
		}

		int dialogID = 0;
		if (dialogType == EmDialogueType.startBattleDlg)
		{
			dialogID = dialogVO.warBegan;
		}
		else if (dialogType == EmDialogueType.battleWinDlg)
		{
			dialogID = dialogVO.warEnd;
		}
		else
		{
			Debug.LogWarning("Unsupport dialog type: " + dialogType);
		}

		return DialogueLogic.PlayDialog(dialogID, true, null);
	}

	public void OnDialogPlayFinished()
	{
	}

	public override void Release(bool half = false)
	{
		base.Release(half);

		// Cameras are re-enabled and dropped, so the next GetTwoCamera looks them up and merges
		// their masks again.
		if (myCamera != null)
		{
			myCamera.enabled = true;
			myCamera = null;
		}
		if (enemyCamera != null)
		{
			enemyCamera.enabled = true;
			enemyCamera = null;
		}

		myCurIndex = 0;
		enemyCurIndex = 0;
		battleIndex = 0;
		roundIndex = 0;

		if (pvpPanel != null)
		{
			pvpPanel.ClearHeroList();
			pvpPanel = null;
		}

		// Enemy actors are always released. In half mode, my loaded actors go to the preload pool,
		// where CreateMyHero can take them again, and the rest are released; a full release also
		// frees preload resources.
		UnloadEnemyAssets();
		
		if (half)
		{
			for (int i = 0; i < myActorList.Count; ++i)
			{
				if (myActorList[i] != null && myActorList[i].IsResourceLoaded())
				{
					MoveHeroToPreload(myActorList[i]);
				}
				else if (myActorList[i] != null)
				{
					myActorList[i].Release();
				}
			}
			myActorList.Clear();
			myActorAI = null;
		}
		else
		{
			UnloadMyAssets();
			UnloadPreloadHeroRes();
		}
		
		EffectPoolManager.DestroyAllEffect();
	}

	/// <summary>
	/// 释放已加载的活动资源
	/// </summary>
	private void UnloadMyAssets()
	{
		// Null entries are skipped. The list is emptied and myActorAI nulled, so the next
		// CreateMyHero cannot reuse a released actor.
		for (int i = 0; i < myActorList.Count; ++i)
		{
			if (myActorList[i] != null)
			{
				myActorList[i].Release();
			}
		}
		myActorList.Clear();
		myActorAI = null;
	}

	/// <summary>
	/// 释放已加载的敌方资源
	/// </summary>
	private void UnloadEnemyAssets()
	{
		// Same as UnloadMyAssets for the enemy side; Release calls it on every release, half or
		// full.
		for (int i = 0; i < enemyActorList.Count; ++i)
		{
			if (enemyActorList[i] != null)
			{
				enemyActorList[i].Release();
			}
		}
		enemyActorList.Clear();
		enemyActorAI = null;
	}
}
