/*
 * Runs the limited-recruit event panel. On open it registers five DynamicDataCenter callbacks, and
 * on resume it asks the server for the event detail. The detail message is kept in
 * showLimitRecruitDetailMsg as shared state: later rank and score updates patch its score and
 * claimed-box list, then redraw the reward boxes and progress bar from it. Recruit-show and
 * recruit-hero messages fill the single and ten recruit buttons and open the result panel. The
 * hero carousel reads the stored hero id list, and the displayed model is released on pause and
 * close.
 */
using System.Text;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILimitRecruitPanel : UIPanelCtrlBase
{
  public UILabel heroNameLabel;
  public UIRecruitUseDiamondOne recruitOne;
  public UIRecruitUseDiamondTen recruitTen;
  public List<UILimitRecruitRewardRankRewardDetail> rankRewardList;
  public UISuperGrid rankScoreGrid;
  public GameObject rankScoreGo;
  public UILimitRecruitRankScoreDetail selfRankScoreDetail;
  public List<UILimitRecruitScoreBoxDetail> boxScoreList;
  public UISlider scoreValue;
  public UICountDownTimer countDownTimer;
  public GameObject leftHeroBtn;
  public GameObject rightHeroBtn;
  public UISprite expSprit;
  public UILabel heroName;
  /// <summary>
  /// Index into the detail message's heroId list; it is reset to 0 on open and clamped to the list
  /// range before use.
  /// </summary>
  private int curSelectHeroIndex;
  /// <summary>
  /// Becomes true on resume; SelectHero does nothing before that, so a detail arriving earlier does
  /// not show a hero model.
  /// </summary>
  private bool panelActive;
  /// <summary>
  /// Latest full detail message; UpdateRank, GetScore and the click handlers read or modify it, so
  /// they depend on ShowDetail having run first.
  /// </summary>
  private GC_Show_LimitRecruitDetail_Msg showLimitRecruitDetailMsg;

  protected override void _OnOpen(params object[] obj)
  {
    base._OnOpen(obj);
    DynamicDataCenter.RequestData(EmDataType.LimitRecruitShowDetail, new DynamicDataCenter.DataReceiveDelegate(this.ShowDetail), true);
    DynamicDataCenter.RequestData(EmDataType.LimitRecruitUpdateRank, new DynamicDataCenter.DataReceiveDelegate(this.UpdateRank), true);
    DynamicDataCenter.RequestData(EmDataType.LimitRecruitGetScore, new DynamicDataCenter.DataReceiveDelegate(this.GetScore), true);
    DynamicDataCenter.RequestData(EmDataType.RECRUIT_SHOW, new DynamicDataCenter.DataReceiveDelegate(this.RecruitShow), true);
    DynamicDataCenter.RequestData(EmDataType.RECRUIT_HERO, new DynamicDataCenter.DataReceiveDelegate(this.RecruitHero), true);
    // Only the index is reset here; the hero is first drawn on resume or when the detail arrives.
    this.curSelectHeroIndex = 0;
  }

  protected override void _OnClose()
  {
    base._OnClose();
    DynamicDataCenter.RemoveCallBack(EmDataType.LimitRecruitShowDetail, new DynamicDataCenter.DataReceiveDelegate(this.ShowDetail));
    DynamicDataCenter.RemoveCallBack(EmDataType.LimitRecruitUpdateRank, new DynamicDataCenter.DataReceiveDelegate(this.UpdateRank));
    DynamicDataCenter.RemoveCallBack(EmDataType.LimitRecruitGetScore, new DynamicDataCenter.DataReceiveDelegate(this.GetScore));
    DynamicDataCenter.RemoveCallBack(EmDataType.RECRUIT_SHOW, new DynamicDataCenter.DataReceiveDelegate(this.RecruitShow));
    DynamicDataCenter.RemoveCallBack(EmDataType.RECRUIT_HERO, new DynamicDataCenter.DataReceiveDelegate(this.RecruitHero));
    // Releases the hero model that SelectHero shows; pausing does the same.
    DisplayModelManager.Release();
  }

  protected override void _OnPause()
  {
    DisplayModelManager.Release();
  }

  protected override void _OnResume()
  {
    this.panelActive = true;
    this.SelectHero();
    // Redraws the current hero from the stored detail, then asks the server for a fresh detail,
    // which arrives through ShowDetail.
    ActivityCGMessage.CG_Show_LimitRecruitDetail(true);
  }

  private void ShowDetail(params object[] paras)
  {
    if (paras == null || paras.Length <= 0)
      return;
    this.showLimitRecruitDetailMsg = paras[0] as GC_Show_LimitRecruitDetail_Msg;
    if (this.rankRewardList != null)
    {
      for (int index = 0; index < this.rankRewardList.Count; ++index)
      {
        // Reward rows beyond the message's list are hidden; each shown row gets the template for
        // its 1-based position, e.g. index 0 uses Limit_recruit_rank_reward_content_1.
        if (index < this.showLimitRecruitDetailMsg.limitRecruitRankRewardList.Count)
        {
          this.rankRewardList[index].gameObject.SetActive(true);
          this.rankRewardList[index].SetInfo(this.showLimitRecruitDetailMsg.limitRecruitRankRewardList[index], "Limit_recruit_rank_reward_content_" + (index + 1));
        }
        else
          this.rankRewardList[index].gameObject.SetActive(false);
      }
    }
    this.selfRankScoreDetail.SetInfo(this.showLimitRecruitDetailMsg.limitRecruitMyRankInfoBean);
    this.RefreshRankScore(this.showLimitRecruitDetailMsg.limitRecruitRankList);
    this.RefreshScoreBox(this.showLimitRecruitDetailMsg.limitRecruitScoreRewardList, this.showLimitRecruitDetailMsg.rewardScoreIdList, this.showLimitRecruitDetailMsg.limitRecruitMyRankInfoBean.score);
    // Remaining time is endTime minus the current server time; ShowTimeLabel divides it as
    // milliseconds, so both values are expected in milliseconds.
    long time = this.showLimitRecruitDetailMsg.endTime - SystemDataCenter.GetServerTime();
    this.countDownTimer.StartCountDown(time, this.gameObject, "endTimer", UICountDownTimer.TimerType.SystemTime, 0L, null);
    this.countDownTimer.SetShowTimeFunc(new UICountDownTimer.ShowTimeFunc(this.ShowTimeLabel));
    this.SelectHero();
  }

  private void UpdateRank(params object[] paras)
  {
    if (paras == null || paras.Length <= 0)
      return;
    GC_Update_LimitRecruitRank_Msg recruitRankMsg = paras[0] as GC_Update_LimitRecruitRank_Msg;
    this.selfRankScoreDetail.SetInfo(recruitRankMsg.limitRecruitMyRankInfoBean);
    // Refreshes only the rank list and the player's score; claimed box ids stay as they are in the
    // stored detail.
    this.RefreshRankScore(recruitRankMsg.limitRecruitRankRewardList);
    // The new score is written into the stored detail so later GetScore redraws use it.
    this.showLimitRecruitDetailMsg.limitRecruitMyRankInfoBean.score = recruitRankMsg.limitRecruitMyRankInfoBean.score;
    this.RefreshScoreBox(this.showLimitRecruitDetailMsg.limitRecruitScoreRewardList, this.showLimitRecruitDetailMsg.rewardScoreIdList, this.showLimitRecruitDetailMsg.limitRecruitMyRankInfoBean.score);
  }

  private void GetScore(params object[] paras)
  {
    if (paras == null || paras.Length <= 0)
      return;
    GC_Update_LimitRecruitGetScore_Msg recruitGetScoreMsg = paras[0] as GC_Update_LimitRecruitGetScore_Msg;
    // Records the claimed box id in the stored list so that RefreshScoreBox shows that box as
    // Opened.
    this.showLimitRecruitDetailMsg.rewardScoreIdList.Add(recruitGetScoreMsg.scoreId);
    this.RefreshScoreBox(this.showLimitRecruitDetailMsg.limitRecruitScoreRewardList, this.showLimitRecruitDetailMsg.rewardScoreIdList, this.showLimitRecruitDetailMsg.limitRecruitMyRankInfoBean.score);
  }

  public void RecruitShow(params object[] paras)
  {
    if (paras == null || paras.Length == 0)
      return;
    GC_Show_Recruit_Msg gcShowRecruitMsg = (GC_Show_Recruit_Msg) paras[0];
    for (int index = 0; index < gcShowRecruitMsg.recruitList.Count; ++index)
    {
      RecruitInfo recruit = gcShowRecruitMsg.recruitList[index];
      // Only recruit ids 5 and 6 are used, filling the single and ten recruit buttons; other
      // entries are ignored.
      if (recruit.recruitId == 5)
        this.recruitOne.SetRecruitInfo(recruit, (UIRecruitPanel) null);
      else if (recruit.recruitId == 6)
        this.recruitTen.SetRecruitInfo(recruit, (UIRecruitPanel) null);
    }
  }

  public void RecruitHero(params object[] paras)
  {
    // Skips the message when the result panel is already registered and active, so a second result
    // does not reopen it over the first.
    if (paras == null || paras.Length == 0 || UIPanelManagerMainCity.GetInstance().panelMap.ContainsKey("RecruitResultUIpanel") && MUtils.IsActive(((UIPanelCtrlBase) UIPanelManagerMainCity.GetInstance().panelMap["RecruitResultUIpanel"]).transform))
      return;
    UIPanelManagerMainCity.GetInstance().OpenPanel("RecruitResultUIpanel", (object) (GC_Hero_Recruit_Msg) paras[0]);
  }

  public void RefreshRankScore(List<LimitRecruitRankBean> list)
  {
    // A null or empty list leaves the grid showing its previous entries.
    if (list == null || list.Count == 0)
      return;
    this.rankScoreGrid.SetInfoList<LimitRecruitRankBean>(list, this.rankScoreGo, false, false);
  }

  public void RefreshScoreBox(List<LimitRecruitScoreRewardBean> boxList, List<int> openedBoxId, int selfSocre)
  {
    // If the server sends more boxes than there are widgets, nothing is redrawn.
    if (boxList.Count > this.boxScoreList.Count)
      return;
    List<LimitRecruitScoreBoxInfo> scoreBoxInfoList = new List<LimitRecruitScoreBoxInfo>();
    List<float> boxFractions = new List<float>();
    foreach (LimitRecruitScoreRewardBean scoreRewardBean in boxList)
    {
      LimitRecruitScoreBoxInfo recruitScoreBoxInfo = new LimitRecruitScoreBoxInfo();
      recruitScoreBoxInfo.limitRecruitScoreRewardBean = scoreRewardBean;
      recruitScoreBoxInfo.activityId = this.showLimitRecruitDetailMsg.activityId;
      // Status priority: already claimed comes first, then CanOpen once the score is at least the
      // threshold, otherwise close.
      if (this.IsScoreBoxOpen(scoreRewardBean.scoreId, openedBoxId))
        recruitScoreBoxInfo.status = BoxStaus.Opened;
      else if (selfSocre >= scoreRewardBean.score)
        recruitScoreBoxInfo.status = BoxStaus.CanOpen;
      else
        recruitScoreBoxInfo.status = BoxStaus.close;
      scoreBoxInfoList.Add(recruitScoreBoxInfo);
    }
    float topScore = (float) boxList[boxList.Count - 1].score;
    // The usable bar length is the sprite width minus 40.
    float barLength = this.expSprit.localSize.x - 40f;
    for (int index = 0; index < boxList.Count; ++index)
    {
      // Boxes are spaced evenly, not by score: with 4 boxes the fractions are 0.25, 0.5, 0.75 and
      // 1.
      float fraction = (float) (index + 1) / (float) boxList.Count;
      boxFractions.Add(fraction);
    }
    foreach (UILimitRecruitScoreBoxDetail boxDetail in this.boxScoreList)
      boxDetail.gameObject.SetActive(false);
    for (int index = 0; index < scoreBoxInfoList.Count; ++index)
    {
      this.boxScoreList[index].SetInfo(scoreBoxInfoList[index]);
      // Example: a sprite 440 wide gives a usable length of 400, so box 2 of 4 sits at x = 200.
      float x = barLength * boxFractions[index];
      this.boxScoreList[index].transform.localPosition = new Vector3(x, 0.0f, 0.0f);
    }
    float fill = 0.0f;
    float lastScore = 0.0f;
    // Each threshold that the score strictly exceeds sets fill to that box's fraction. At the
    // first threshold not exceeded, fill moves toward that box's fraction in proportion to where
    // the score lies between the previous threshold and this one, then the loop stops. A score
    // above every threshold gives a fill of 1.
    for (int index = 0; index < scoreBoxInfoList.Count; ++index)
    {
      if ((double) selfSocre > (double) boxList[index].score)
      {
        fill = boxFractions[index];
      }
      else
      {
        // Example with thresholds 100, 200, 300, 400 and a score of 250: after two boxes fill is
        // 0.5 and lastScore 200; box 3 adds (0.75 - 0.5) * (250 - 200) / (300 - 200) = 0.125,
        // giving 0.625.
        float share = (float) (((double) boxFractions[index] - (double) fill) * (((double) selfSocre - (double) lastScore) / ((double) boxList[index].score - (double) lastScore)));
        fill += share;
        break;
      }
      lastScore = (float) boxList[index].score;
    }
    // Fill is a fraction of the usable length, so it is rescaled to the full sprite width: 0.625 *
    // 400 / 440 ≈ 0.568.
    this.scoreValue.value = fill * barLength / this.expSprit.localSize.x;
  }

  public bool IsScoreBoxOpen(int scoreId, List<int> openedBoxId)
  {
    return openedBoxId.Contains(scoreId);
  }

  public void ShowTimeLabel(long time, UILabel timeLabel)
  {
    // time is in milliseconds; e.g. 90061000 gives 1 day 01:01:01.
    long days = time / 86400000L;
    long hours = time % 86400000L / 3600000L;
    long minutes = time % 3600000L / 60000L;
    long seconds = time % 60000L / 1000L;
    timeLabel.text = string.Format("{0}{1} {2:00}:{3:00}:{4:00}", days, StormLocalization.Get("CommonLabel_daynum"), hours, minutes, seconds);
  }

  public void SelectHero()
  {
    if (!this.panelActive)
      return;
    // Both arrows are hidden first, so any early return below leaves neither visible.
    this.leftHeroBtn.SetActive(false);
    this.rightHeroBtn.SetActive(false);
    if (this.showLimitRecruitDetailMsg == null || this.showLimitRecruitDetailMsg.heroId == null || this.showLimitRecruitDetailMsg.heroId.Count == 0)
      return;
    // An out-of-range index falls back to the first hero.
    if (this.curSelectHeroIndex < 0 || this.curSelectHeroIndex >= this.showLimitRecruitDetailMsg.heroId.Count)
      this.curSelectHeroIndex = 0;
    // Arrow rules: the first hero shows only the right arrow, a lone hero shows none (this check
    // runs later and overrides the first), middle heroes show both, and the last hero shows only
    // the left arrow.
    if (this.curSelectHeroIndex == 0)
    {
      this.leftHeroBtn.SetActive(false);
      this.rightHeroBtn.SetActive(true);
    }
    if (this.showLimitRecruitDetailMsg.heroId.Count == 1)
    {
      this.leftHeroBtn.SetActive(false);
      this.rightHeroBtn.SetActive(false);
    }
    if (this.curSelectHeroIndex > 0 && this.curSelectHeroIndex < this.showLimitRecruitDetailMsg.heroId.Count - 1)
    {
      this.leftHeroBtn.SetActive(true);
      this.rightHeroBtn.SetActive(true);
    }
    if (this.curSelectHeroIndex > 0 && this.curSelectHeroIndex == this.showLimitRecruitDetailMsg.heroId.Count - 1)
    {
      this.leftHeroBtn.SetActive(true);
      this.rightHeroBtn.SetActive(false);
    }
    // The selected id is published to OperationActivityDataCenter before the template lookup, so
    // it is set even when no template is found.
    OperationActivityDataCenter.LimitRecruitHeroId = this.showLimitRecruitDetailMsg.heroId[this.curSelectHeroIndex];
    HeroTemplateVO templateVo = HeroTemplateVODataCenter.GetTemplateVO(this.showLimitRecruitDetailMsg.heroId[this.curSelectHeroIndex], true);
    if (templateVo == null)
      return;
    this.heroName.text = StormLocalization.Get(templateVo.nameType);
    DisplayModelManager.ShowBackground(6);
    DisplayModelManager.ShowModel(templateVo.model, false, string.Empty, false);
  }

  public void OnHelpBtnClick()
  {
    string mstring = StormLocalization.Get("limit_recruit_help");
    UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", (object) mstring);
  }

  public void OnRwardDetailClick()
  {
    // Builds the full ranking reward text from the stored detail, so it needs ShowDetail to have
    // run.
    string mstring = string.Format(StormLocalization.Get("RewardRanking_help"), (object) this.GetRewardText(this.showLimitRecruitDetailMsg.limitRecruitRankRewardList));
    UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", (object) mstring);
  }

  private string GetRewardText(List<LimitRecruitRankRewardBean> beanList)
  {
    StringBuilder stringBuilder = new StringBuilder();
    for (int index = 0; index < beanList.Count; ++index)
    {
      LimitRecruitRankRewardBean recruitRankRewardBean = beanList[index];
      bool flag = false;
      string str1;
      string str2 = string.Empty;
      StringBuilder stringBuilder1 = new StringBuilder();
      // A bracket whose minRank is not below maxRank shows a single rank, e.g. 1 and 1 gives "1",
      // while 4 and 10 gives "4~10".
      if (recruitRankRewardBean.minRank >= recruitRankRewardBean.maxRank)
        flag = true;
      if (flag)
        str1 = recruitRankRewardBean.minRank.ToString();
      else
        str1 = string.Format("{0}~{1}", (object) recruitRankRewardBean.minRank, (object) recruitRankRewardBean.maxRank);
      if (recruitRankRewardBean.rewardList.Count > 0)
      {
        for (int reward = 0; reward < recruitRankRewardBean.rewardList.Count; ++reward)
        {
          CommonItemInfoBundle commonItemInfo = MaterialOriginPanel.GetCommonItemInfo(recruitRankRewardBean.rewardList[reward].rewardKind, recruitRankRewardBean.rewardList[reward].rewardId, false);
          // Every reward is listed as name*count followed by a space; the colour string comes only
          // from the first reward's grade.
          stringBuilder1.Append(commonItemInfo.myName + "*" + recruitRankRewardBean.rewardList[reward].rewardCount.ToString() + " ");
          if (reward == 0)
            str2 = MUtils.GetHeroQualityColor(commonItemInfo.grade);
        }
      }
      string localization;
      // Rows past the third reuse the third row's localized template.
      if (index < 3)
        localization = "Limit_recruit_rank_reward_content_" + (index + 1);
      else
        localization = "Limit_recruit_rank_reward_content_3";
      // The template receives the rank text as {0}, the reward list as {1} and the colour string
      // as {2}.
      stringBuilder.Append(string.Format(StormLocalization.Get(localization), (object) str1, (object) stringBuilder1.ToString(), (object) str2) + " \n");
    }
    return stringBuilder.ToString();
  }

  public void OnSkillBtnClick()
  {
    UIPanelManagerGlobal.GetInstance().OpenPanel("HeroAttributePanel", (object) 1, (object) this.showLimitRecruitDetailMsg.heroId[this.curSelectHeroIndex]);
  }

  public void OnPvpPlayBtnClick()
  {
    int heroId = this.showLimitRecruitDetailMsg.heroId[this.curSelectHeroIndex];
    ActivityCGMessage.CG_Activity_Pvp(heroId, true);
  }

  public void OnLeftHeroBtnClick()
  {
    --this.curSelectHeroIndex;
    // Stepping left from the first hero clamps back to index 0.
    if (this.curSelectHeroIndex < 0 || this.curSelectHeroIndex >= this.showLimitRecruitDetailMsg.heroId.Count)
      this.curSelectHeroIndex = 0;
    this.SelectHero();
  }

  public void OnRightHeroBtnClick()
  {
    ++this.curSelectHeroIndex;
    // Stepping right past the last hero stays on the last one.
    if (this.curSelectHeroIndex < 0 || this.curSelectHeroIndex >= this.showLimitRecruitDetailMsg.heroId.Count)
      this.curSelectHeroIndex = this.showLimitRecruitDetailMsg.heroId.Count - 1;
    this.SelectHero();
  }
}
