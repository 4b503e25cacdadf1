/*
 * Plays the reveal sequence after a hero recruit. It turns the server's result list into HeroData
 * and HeroDebrisData entries, waits out an opening effect, then shows the entries one at a time.
 * With several results each entry flies into a five-column grid, while a grade 4 or higher hero,
 * or a fragment of one, first gets a big card (heroes also slide it left to show their info)
 * before the next entry. A single result stays as a big card. curHeroIndex, curShowHero and two
 * timer keys are shared by these steps, and a tap jumps straight to the end.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using CoroutineUtil;
using System.Linq;
using Logic;
using Framework.Utils;
using Logic.GameInterface;

public class UIRecruitResultPanel : UIPanelCtrlBase
{
  /// <summary>
  /// Seconds the opening perEffect plays before PerEffectPlayOver; also the delay before a single
  /// rare hero's buttons appear.
  /// </summary>
  private const float PerEffectTime = 2.0f;
  /// <summary>
  /// Seconds rarePartcleGo plays for a rare card before HideRareHero or MoveHeroLeft runs.
  /// </summary>
  private const float GetCardEffectTime = 2.0f;
  /// <summary>
  /// Seconds getCardEffect plays before ShowRareHeroCard puts up the big card.
  /// </summary>
  private const float ShowCardTime = 0.5f;
  /// <summary>
  /// Template grade at or above which an entry gets the big-card reveal instead of flying straight
  /// into the grid.
  /// </summary>
  private const int RareHeroGrade = 4;
  /// <summary>
  /// Grid slot layout: slot i sits at x = GridBeginX + (i % ItemPerLine) * ItemWidth and y =
  /// GridBeginY - (i / ItemPerLine) * ItemHeight, so slot 7 lands at (10, -90).
  /// </summary>
  private const int ItemWidth = 185;
  private const int ItemHeight = 240;
  private const int ItemPerLine = 5;
  private const int GridBeginX = -360;
  private const int GridBeginY = 150;
  private const string HideNormalHeroSchedule = "HideNormalHeroSchedule";
  /// <summary>
  /// Timer keys, so OnClick and _OnClose can cancel a pending ShowOnlyOneHero or HideRareHero call.
  /// </summary>
  private const string ScheduleKey1 = "UIRecruitResultPanel_RefreshOnlyOneHero_ShowOnlyOneHero";
  private const string ScheduleKey2 = "UIRecruitResultPanel_MoveHeroLeft_HideRareHero";
  private const float NormorHeroMoveTime = 0.4f;

  // 继续闪耀特效 
  public UIParticleEffect perEffect;
  // 英雄进入特效
  public UIParticleEffect getCardEffect;
  public UIParticleEffect bigCardBackEffect;
  // 紫卡以上抽到的粒子效果
  public UIParticleEffect rarePartcleGo;
  // 功能按钮
  public GameObject funcCtrl;

  public GameObject gridGo;
  public GameObject heroGo;
  public UISuperGrid heroGrid;

  public GameObject heroPerfab;
  public UIButton againBtn;
  public UILabel againLabel;
  public UIImageCtrl costIcon;
  public UILabel costNum;
  public UILabel fragmentLabel;
  public GameObject firstPrompt;

  public UIRecruitResultHeroInfo resultHeroInfo;

  public UIPanel heroGoPanel;
  public UIRecruitShowHero heroGoShow;
  // 记录ITEM
  public List<UIRecruitPreviewItem> gridItemList;
  // 抽含紫卡的次数
  public UILabel getPurpleHero;

  /// <summary>
  /// Mixed list of HeroData and HeroDebrisData in server order; slot i of gridItemList shows entry
  /// i, so gridItemList needs at least as many items as there are results.
  /// </summary>
  private List<object> heroDataList;
  /// <summary>
  /// Base panel depth of placed grid items; a flying normal item sits one level above it until its
  /// tween ends.
  /// </summary>
  private int gridItemdepth;

  /// <summary>
  /// Gates OnAgainClick; false from Init until every entry has been shown.
  /// </summary>
  private bool funcctrlCanClick = true;
  /// <summary>
  /// Home positions of the big card and its effects, captured in Init; heroPos and effctPos are the
  /// same points 160 units to the left, where MoveHeroLeft slides them.
  /// </summary>
  private Vector3 heroPerPos;
  private Vector3 heroPos;
  private Vector3 effectPerPos;

  private Vector3 effctPos;

  // 动画正在播放的item末尾索引
  private int curHeroIndex;
  /// <summary>
  /// Hero on the big card, read by ShowRareHeroCard, ShowOnlyOneHeroCard and ShowHeroInfo; for a
  /// fragment it is a HeroData built from the template only, and its null heroServerData marks it
  /// as a fragment.
  /// </summary>
  private HeroData curShowHero;
  private GameObject curNormalHeroGo;
  // 标记是否点击屏幕跳过所有的动画
  private bool isJumpToEnd = false;

  void Awake()
  {
    heroDataList = new List<object>();
    perEffect.PerLoad();
    getCardEffect.PerLoad();
    bigCardBackEffect.PerLoad();
    rarePartcleGo.PerLoad();
  }

  //显示界面播放动画
  protected override void _OnOpen(params object[] obj)
  {
    base._OnOpen();

    // obj[0] must be a GC_Hero_Recruit_Msg; without it the list keeps whatever it held before.
    if (obj.Length > 0)
    {
      GC_Hero_Recruit_Msg recruitList = (GC_Hero_Recruit_Msg)obj[0];
      ReceiveHeroList(recruitList);

    }
    else
    {
    }   
    
    // RECRUIT_HERO data delivered while the panel is open restarts the sequence through
    // RecruitHero; _OnClose removes this callback.
    DynamicDataCenter.RequestData(EmDataType.RECRUIT_HERO, new DynamicDataCenter.DataReceiveDelegate(RecruitHero));

    // Item-based recruit types share one icon id and diamond types another; this chain assumes
    // curUseRecruit is set.
    if (UIRecruitPanel.curUseRecruit.GetType() == typeof(UIRecruitUseItemOne))
    {
		costIcon.SetImage(9000503);
	}
	else if (UIRecruitPanel.curUseRecruit.GetType() == typeof(UIRecruitUseItemTen))
	{
		costIcon.SetImage(9000503);
	}
    else if (UIRecruitPanel.curUseRecruit.GetType() == typeof(UIRecruitUseDiamondOne))
    {
		costIcon.SetImage(9000501);
	}
	else if (UIRecruitPanel.curUseRecruit.GetType() == typeof(UIRecruitUseDiamondTen))
	{
		costIcon.SetImage(9000501);
	}
    costNum.text = UIRecruitPanel.curUseRecruit.pubfreeTmpVO.itmeNum + string.Empty;

    // Init runs after the list is filled and starts the opening effect whose finish callback reads
    // it.
    Init();
  }

  protected override void _OnClose()
  {
    base._OnClose();
    // The closed panel only moves off screen: a card's effects, timers and slides would play on
    // there, and a slide would undo the position resets below.
    getCardEffect.Stop(false);
    rarePartcleGo.Stop(false);
    TimerSchedule.GetInstance().RemoveSchedule(ScheduleKey1);
    TimerSchedule.GetInstance().RemoveSchedule(ScheduleKey2);
    foreach (TweenPosition slide in GetComponentsInChildren<TweenPosition>(true))
      slide.enabled = false;
    DestroyAllCard();
    curHeroIndex = 0;
    DisplayModelManager.Release();
    DynamicDataCenter.RemoveCallBack(EmDataType.RECRUIT_HERO, new DynamicDataCenter.DataReceiveDelegate(RecruitHero));
    // Returning the card and effects to their home spots matters because the next Init records the
    // current positions as home.
    heroGo.transform.localPosition = heroPerPos;

    getCardEffect.gameObject.transform.localPosition = effectPerPos;
    bigCardBackEffect.gameObject.transform.localPosition = effectPerPos;
  }

  /// <summary>
  /// 招募
  /// </summary>
  /// <param name="paras"></param>
  public void RecruitHero(params object[] paras)
  {
    if (paras == null || paras.Length == 0)
    {
      return;
    }
    GC_Hero_Recruit_Msg bag = (GC_Hero_Recruit_Msg)paras[0];
    // Positions are restored before Init, which would otherwise capture the slid-left spot as the
    // new home and push the next card a further 160 units left.
    heroGo.transform.localPosition = heroPerPos;

    getCardEffect.gameObject.transform.localPosition = effectPerPos;
    bigCardBackEffect.gameObject.transform.localPosition = effectPerPos;

    // Calling Init before ReceiveHeroList works because the list is only read once the opening
    // effect finishes.
    Init();
    ReceiveHeroList(bag);

    // Hides every grid item from the previous round; items are reactivated one by one as entries
    // are shown.
    DestroyAllCard();
  }

  /// <summary>
  /// 放到列表中
  /// </summary>
  /// <param name="msg"></param>
  private void ReceiveHeroList(GC_Hero_Recruit_Msg msg)
  {
    heroDataList.Clear();
    foreach (RecruitHeroInfo info in msg.recruitHeroList)
    {
      int heroId = info.heroId;
      // isFragment 1 is a fragment entry (RecruitHeroInfo), and only fragments keep a count.
      if (info.isFragment == 1)
      {
        // Fragments keep the server count, which the fragment label later prints.
        HeroFragmentTemplateVO tVO = HeroFragmentTemplateVODataCenter.GetTemplateVO(heroId);
        HeroDebrisData dData = new HeroDebrisData();
        dData.heroDebrisServerData = new HeroFragmentMsgBean();
        dData.heroDebrisServerData.count = info.count;
        dData.heroDebrisTmpl = tVO;
        heroDataList.Add(dData);
      }
      else
      {
        // Heroes get an empty HeroAttributeBean; a non-null heroServerData is how ShowRareHero and
        // ShowRareHeroCard tell a hero from a fragment.
        HeroTemplateVO tVO = HeroTemplateVODataCenter.GetTemplateVO(heroId);
        HeroData data = new HeroData();
        data.heroTmpl = tVO;
        data.heroServerData = new HeroAttributeBean();
        heroDataList.Add(data);
      }

    }
  }

  /// <summary>
  /// 相关参数设置
  /// </summary>
  private void Init()
  {
    isJumpToEnd = false;

    // Captures the current positions as home, so callers must have moved the card back first.
    // Example: home x 0 gives heroPos x -160.
    heroPerPos = heroGo.transform.localPosition;
    heroPos = new Vector3(heroPerPos.x - 160, heroPerPos.y, heroPerPos.z);

    effectPerPos = getCardEffect.transform.localPosition;
    effctPos = new Vector3(effectPerPos.x - 160, effectPerPos.y, effectPerPos.z);

    curHeroIndex = 0;
    // Hides the buttons, big card, fragment label and info so each round starts from a blank
    // screen.
    funcctrlCanClick = false;
    funcCtrl.SetActive(false);
    heroGo.SetActive(false);
    fragmentLabel.gameObject.SetActive(false);
    HideHeroInfo();
    gridItemdepth = 31;
    firstPrompt.SetActive(false);
    getCardEffect.Stop(false);

    getCardEffect.gameObject.SetActive(false);
    bigCardBackEffect.Stop(false);
    bigCardBackEffect.gameObject.SetActive(false);
    perEffect.gameObject.SetActive(true);
    // The opening effect's finish callback drives the rest of the sequence.
    perEffect.Play(PerEffectTime, PerEffectPlayOver);

  }

  // 刷新一个
  private void PerEffectPlayOver()
  {
    TDDebug.LogUI("PerEffectPlayOver");
    perEffect.Stop(false);
    perEffect.gameObject.SetActive(false);
    // Several results take the grid path; a single result stays as a big card.
    if (heroDataList.Count > 1)
    {
      RefreshOneHero();
    }
    else
    {
      RefreshOnlyOneHero(PerEffectTime);
    }
  }

  private void RefreshOnlyOneHero(float animationTime)
  {
    // Reads only the first entry; curHeroIndex stays 0 on this path.
    object data = heroDataList[0];
    if (data.GetType() == typeof(HeroData))
    {
      HeroData heroData = data as HeroData;
      curShowHero = heroData;
      // A rare hero gets the effect-led reveal and its buttons after animationTime seconds,
      // converted to milliseconds; OnClick passes 0 to show them at once.
      if (heroData.heroTmpl.grade >= RareHeroGrade)
      {
        ShowRareHero(heroData);

        TimerSchedule.GetInstance().AddSchedule(ScheduleKey1, () =>
        {
          ShowOnlyOneHero(data);
        }, (long)(animationTime * 1000.0f));
      }
      else
      {
        // A common hero skips the effects: its card appears, slides left, and the buttons show
        // immediately.
        ShowOnlyOneHeroCard();
        MoveHeroLeft();
        ShowOnlyOneHero(data);
      }
    }
    else
    {
      // A fragment's hero template is found by integer-dividing the fragment's heroID by 100; its
      // card is shown without sliding, next to the count label.
      HeroDebrisData debrisData = data as HeroDebrisData;
      HeroData heroData = new HeroData();
      heroData.heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(debrisData.heroDebrisTmpl.heroID / 100);
      curShowHero = heroData;
      ShowOnlyOneHeroCard();
      ShowOnlyOneHero(data);
    }
  }

  private void ShowOnlyOneHero(object data)
  {
    // Only fragments add a count label; for heroes this just enables the buttons.
    if (data.GetType() == typeof(HeroData))
    {

    }
    else
    {
      HeroDebrisData debrisData = data as HeroDebrisData;
      fragmentLabel.gameObject.SetActive(true);
      fragmentLabel.text = string.Format(StormLocalization.Get("Recuit_Get_tips"), debrisData.heroDebrisServerData.count);
    }
    funcctrlCanClick = true;
    funcCtrl.SetActive(true);
    OnRecruitFinish();
  }

  private void ShowOnlyOneHeroCard()
  {
    // 背景
    bigCardBackEffect.gameObject.SetActive(true);
    bigCardBackEffect.Play();
    heroGo.SetActive(true);
    // The card starts transparent and fades in over 0.2 seconds.
    heroGoPanel.alpha = 0;
    TweenAlpha.Begin(heroGo, 0.2f, 1);
    heroGoShow.SetData(curShowHero, false);
    DisplayModelManager.ShowBackground(3);
    DisplayModelManager.ShowModel(curShowHero.heroTmpl.model, false, string.Empty, false);
  }

  public void RefreshOneHero()
  {
    TDDebug.LogUI("RefreshOneHero");
    // Blocked after a tap; OnClick then places the remaining entries itself.
    if (isJumpToEnd)
    {
      return;
    }
    // 判断动画是否已经撸完
    if (curHeroIndex >= heroDataList.Count)
    {
      // All entries shown: enable the continue buttons and refresh their labels.
      funcctrlCanClick = true;
      funcCtrl.SetActive(true);
      OnRecruitFinish();
      return;
    }
    object data = heroDataList[curHeroIndex];
    // Advanced before dispatch, so the show methods find the current entry at curHeroIndex - 1.
    curHeroIndex++;
    if (data.GetType() == typeof(HeroData))
    {
      HeroData heroData = data as HeroData;
      if (heroData != null && heroData.heroTmpl.grade >= RareHeroGrade)
      {
        ShowRareHero(heroData);
      }
      else
      {
        ShowNormalHero(heroData);
      }
    }
    else
    {
      // A fragment is rated by its hero's grade: rare ones get the big card through a built
      // HeroData with null heroServerData, common ones fly into the grid as the raw
      // HeroDebrisData.
      HeroDebrisData debrisData = data as HeroDebrisData;
      HeroData heroData = new HeroData();
      heroData.heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(debrisData.heroDebrisTmpl.heroID / 100);
      if (heroData.heroTmpl.grade >= RareHeroGrade)
      {
        ShowRareHero(heroData);
      }
      else
      {
        ShowNormalHero(data);
      }
    }
  }

  // 被获取到的稀有英雄显示
  private void ShowRareHero(HeroData heroData)
  {
    TDDebug.LogUI("ShowRareHero " + Time.time);
    curShowHero = heroData;
    getCardEffect.gameObject.SetActive(true);
    // Two timelines start together: after ShowCardTime the big card appears, after
    // GetCardEffectTime the card either clears (fragment) or slides left (hero).
    getCardEffect.Play(ShowCardTime, ShowRareHeroCard);

    // A fragment-derived entry goes straight to HideRareHero without the info slide.
    if (curShowHero.heroServerData == null)
    {
      rarePartcleGo.gameObject.SetActive(true);
      rarePartcleGo.Play(GetCardEffectTime, HideRareHero);
    }
    else
    {
      rarePartcleGo.gameObject.SetActive(true);
      rarePartcleGo.Play(GetCardEffectTime, MoveHeroLeft);
    }

    // On the single-result path curHeroIndex is 0 and this is -1, but the grid block is then
    // skipped.
    int index = curHeroIndex - 1;
    if (heroDataList.Count > 1)
    {
      // The item is placed directly at its slot while the grid is hidden, so it appears when
      // HideRareHero reactivates the grid.
      UIRecruitPreviewItem item = gridItemList[index];
      GameObject go = item.gameObject;
      go.SetActive(true);
      item.SetData(heroData, false);

      item.PlayBackEffect();

      go.GetComponent<UIPanel>().depth = gridItemdepth;
      go.transform.parent = gridGo.transform;
      go.transform.localScale = Vector3.one;

      go.transform.localPosition = new Vector3(GridBeginX + index % ItemPerLine * ItemWidth, GridBeginY + index / ItemPerLine * ItemHeight * -1, 0);
      gridGo.SetActive(false);
    }
    else
    {

    }
  }

  // 被获取到的不稀有英雄显示
  private void ShowNormalHero(object data, bool isShowRotal = true)
  {
    TDDebug.LogUI("ShowNormalHero");
    // 获取当前应该展示的英雄索引
    int index = curHeroIndex - 1;
    UIRecruitPreviewItem item = gridItemList[index];
    GameObject go = item.gameObject;

    go.SetActive(true);
    item.SetData(data, false);
    if (isShowRotal)
    {
      // Spins 720 degrees during the flight; OnClick's fast path turns this off.
      item.ShowRotate(720);
    }
    // ShowNormalHero schedules nothing further itself; the public HideNormalHero straightens the
    // item and advances to the next entry.
    item.parentPanel = this;

    // Raised one level above placed items while flying in from (0, -200), then dropped back with
    // its front effect played once the tween time ends.
    go.GetComponent<UIPanel>().depth = gridItemdepth + 1;
    go.transform.parent = gridGo.transform;
    go.transform.localScale = Vector3.one;
    go.transform.localPosition = new Vector3(0, -200, 0);
    curNormalHeroGo = go;

    Vector3 localPos = new Vector3(GridBeginX + index % ItemPerLine * ItemWidth, 
      GridBeginY + index / ItemPerLine * ItemHeight * -1, 0);

    go.transform.localRotation = Quaternion.Euler(0, 0, 0);

    TweenPosition.Begin(go, NormorHeroMoveTime, localPos );

    TweenFunction.Begin(go, NormorHeroMoveTime, () =>
    {
      go.GetComponent<UIPanel>().depth = gridItemdepth;
      item.PlayFrontEffect();
    });
  }

  // 隐藏大图，将英雄显示到grid中
  private void HideRareHero()
  {
    TDDebug.LogUI("HideRareHero");

    // Clears the big-card decorations and shows the grid; with one result this is all it does, so
    // the single big card stays on screen.
    rarePartcleGo.gameObject.SetActive(false);
    fragmentLabel.gameObject.SetActive(false);

    gridGo.SetActive(true);
    if (heroDataList.Count > 1)
    {
      // Several results: remove the big card and its model, then advance to the next entry.
      getCardEffect.Stop(false);
      getCardEffect.gameObject.SetActive(false);
      heroGo.SetActive(false);
      DisplayModelManager.Release();
      RefreshOneHero();
      HideHeroInfo();
      // Positions go back home after the advance; a next rare card only appears after
      // ShowCardTime, by which point it is home again.
      heroGo.transform.localPosition = heroPerPos;
      getCardEffect.gameObject.transform.localPosition = effectPerPos;
    }
    else
    {

    }
  }

  // 展示稀有的英雄大图
  private void ShowRareHeroCard()
  {
    // Null heroServerData means the current entry is a fragment, so its count label is shown with
    // the card.
    if (curShowHero.heroServerData == null)
    {
      object data = heroDataList[curHeroIndex - 1];
      HeroDebrisData debrisData = data as HeroDebrisData;
      fragmentLabel.gameObject.SetActive(true);
      fragmentLabel.text = string.Format(StormLocalization.Get("Recuit_Get_tips"), debrisData.heroDebrisServerData.count);
    }
    else
    {

    }
    heroGo.SetActive(true);
    heroGoPanel.alpha = 0;
    TweenAlpha.Begin(heroGo, 0.2f, 1);
    heroGoShow.SetData(curShowHero, false);
    DisplayModelManager.ShowBackground(3);
    DisplayModelManager.ShowModel(curShowHero.heroTmpl.model, false, string.Empty, false);
  }

  private void MoveHeroLeft()
  {
    // The info panel appears when the 0.3-second slide ends; the effects follow only if they are
    // active.
    TweenPosition.Begin(heroGo, 0.3f, heroPos).SetOnFinished(ShowHeroInfo);

    if (getCardEffect.gameObject.activeInHierarchy)
    {
      TweenPosition.Begin(getCardEffect.gameObject, 0.3f, effctPos);
    }
    if (bigCardBackEffect.gameObject.activeInHierarchy)
    {
      TweenPosition.Begin(bigCardBackEffect.gameObject, 0.3f, effctPos);
    }
      
    // After 3.3 seconds the card clears and the next entry starts with several results; with one
    // result only the decorations clear.
    TimerSchedule.GetInstance().AddSchedule(ScheduleKey2, HideRareHero, 3300);
  }

  public void HideNormalHero()
  {
    if (curNormalHeroGo != null)
    {
      curNormalHeroGo.transform.localRotation = Quaternion.identity;
    }
    RefreshOneHero();
  }

  /// <summary>
  /// 隐藏所有ITEM
  /// </summary>
  private void DestroyAllCard()
  {
    // Items are deactivated rather than destroyed, and reused by index in the next round.
    foreach (UIRecruitPreviewItem itemCtrl in gridItemList)
    {
      itemCtrl.gameObject.SetActive(false);
    }
  }

  public void ShowHeroInfo()
  {
    // Ignored until a hero has been put on the big card.
    if (curShowHero == null)
    {
      return;
    }
    resultHeroInfo.gameObject.SetActive(true);
    resultHeroInfo.SetInfo(curShowHero.heroTmpl.heroID);
  }

  public void HideHeroInfo()
  {
    resultHeroInfo.gameObject.SetActive(false);
  }

  /// <summary>
  /// 点击ITEM弹出英雄属性界面
  /// </summary>
  /// <param name="itemCtrl"></param>
  private void OnHeroItemClick(UIRecruitPreviewItem itemCtrl)
  {
    TDDebug.LogUI("OnHeroItemClick");
    // A hero item opens the attribute panel in hero mode, a fragment item in fragment mode with
    // the fragment's heroID; both checks run, heroData first.
    object[] param = new object[2];
    if (itemCtrl.heroData != null)
    {
      param[0] = 1; // param[0] = 1 显示英雄，0 显示英雄碎片
      param[1] = itemCtrl.heroData.heroTmpl.heroID;
      UIPanelManagerGlobal.GetInstance().OpenPanel("HeroAttributePanel", param);
    }
    if (itemCtrl.heroFragData != null)
    {
      param[0] = 0; // param[0] = 1 显示英雄，0 显示英雄碎片
      param[1] = itemCtrl.heroFragData.heroDebrisTmpl.heroID;
      UIPanelManagerGlobal.GetInstance().OpenPanel("HeroAttributePanel", param);
    }

  }

  // 用于跳过动画
  public void OnClick()
  {
    TDDebug.LogUI("UIRecruitResultPanel OnClick");
    if (isJumpToEnd)
    {
      return;
    }
    // Set first, so the RefreshOneHero call inside HideRareHero returns without showing anything.
    isJumpToEnd = true;
    perEffect.Stop(false);

    getCardEffect.Stop(false);
    bigCardBackEffect.Stop(false);
    rarePartcleGo.Stop(false);
    // Pending single-hero buttons and card clearing are cancelled, because this method shows them
    // itself.
    TimerSchedule.GetInstance().RemoveSchedule(ScheduleKey1);
    TimerSchedule.GetInstance().RemoveSchedule(ScheduleKey2);

    // Several results: clear any big card, then place every remaining entry directly without spin,
    // rare ones included, since the loop never takes the big-card path.
    if (heroDataList.Count > 1)
    {
      HideRareHero();
      // Same stepping as RefreshOneHero, which isJumpToEnd blocks; the loop ends by enabling the
      // buttons.
      while (true)
      {
        TDDebug.LogUI("RefreshOneHero");
        // 判断动画是否已经撸完
        if (curHeroIndex >= heroDataList.Count)
        {
          funcctrlCanClick = true;
          funcCtrl.SetActive(true);
          OnRecruitFinish();
          return;
        }
        object data = heroDataList[curHeroIndex];
        curHeroIndex++;
        if (data.GetType() == typeof(HeroData))
        {
          HeroData heroData = data as HeroData;
          ShowNormalHero(heroData, false);
        }
        else
        {
          HeroDebrisData debrisData = data as HeroDebrisData;
          HeroData heroData = new HeroData();
          heroData.heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(debrisData.heroDebrisTmpl.heroID / 100);
          ShowNormalHero(data, false);
        }
      }
    }

    // Single result: replays the reveal with zero delay, so a rare hero's buttons are scheduled
    // immediately.
    RefreshOnlyOneHero(0);
  }

  public void OnAgainClick()
  {
    // Ignored until the current round is fully shown; the request goes out through the same
    // recruit control as before.
    if (!funcctrlCanClick)
    {
      return;
    }
    UIRecruitPanel.curUseRecruit.SendRecruitRequest();
  }

  public void OnRecruitFinish()
  {
    TDDebug.LogUI("OnRecruitFinish");
    // Without a current recruit control the buttons keep their previous labels.
    if (UIRecruitPanel.curUseRecruit == null)
    {
      return;
    }
    // The purple-hero tip shows only for the one-pull diamond recruit, with text from its cycle
    // template.
    getPurpleHero.gameObject.SetActive(false);
    if (UIRecruitPanel.curUseRecruit.GetType() == typeof(UIRecruitUseDiamondOne))
    {
		costIcon.SetImage(9000501);
		getPurpleHero.gameObject.SetActive(true);
      RecruitycleTemplateVO recruitTemplateVo =
          RecruitycleTemplateVODataCenter.GetTemplateVO(UIRecruitPanel.curUseRecruit.info.recruitInfoId);
      if (getPurpleHero != null && recruitTemplateVo != null)
      {
        getPurpleHero.text = StormLocalization.Get(recruitTemplateVo.willBe);
      }
    }
    // One-pull types get the continue-one label; every other type gets continue-ten.
    if (UIRecruitPanel.curUseRecruit.GetType() == typeof(UIRecruitUseItemOne) 
      || UIRecruitPanel.curUseRecruit.GetType() == typeof(UIRecruitUseDiamondOne))
    {
      againLabel.text = StormLocalization.Get("Recruit_button_ContinueOne");
    }
    else 
    {
      againLabel.text = StormLocalization.Get("Recruit_button_ContinueTen");
    }
    // When the cost item type is 8 and the special pull count is 2, guide event 44 is forwarded.
    if (UIRecruitPanel.curUseRecruit.pubfreeTmpVO.itmeType == 8)
    {
      if (RecruitDataCenter.recruitData.pubSpecialCount == 2)
      {
          BeginnersGuideLogic.ProcessEvent(EmGuideEvent.NewFunctionOpened, 44);
      }
    }
    else
    {
    }
  }
}
