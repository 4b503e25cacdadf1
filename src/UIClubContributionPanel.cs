/*
 * Drives the club contribution panel: a score slider with four reward boxes, and the list of daily
 * contribution rows. On open it subscribes five data callbacks and asks the server for the
 * contribution state. That reply is cached in contributeStateMsg and is the shared state for later
 * updates. Claim and contribution replies append their id to the cached lists and redraw from
 * them. A club info update redraws the boxes with the cached state. ClubScoreData turns a score
 * template into one of three claim states. ClubContributionData pairs an offer template with its
 * done flag.
 */
using UnityEngine;
using System.Linq;
using FengBao.Template;
using FengBao.GameItem;
using System.Collections.Generic;

/// <summary>
/// 社团贡献标识
/// </summary>
public class ClubContributionData
{
    //贡献模板
    public OfferTemplateVO tmpl;
    //是否已经贡献
    public bool isFinish;
}

/// <summary>
/// 社团积分版
/// </summary>
public class ClubScoreData
{
    //社团积分模板
    public ClubScoreTemplateVO tmpl;
    //社团积分的状态
    public ClubScoreRewardState state;
    //社团积分位置
    public float scorePercent;
    
    /// <summary>
    /// Claimed takes precedence. A box whose scoreID is in rewardScoreList is Finished even if the
    /// score has since dropped. Otherwise it is Reached when scoreGrade is at most clubScore, else
    /// UnReach. With a null tmpl it logs and leaves state unchanged.
    /// </summary>
    public void UpdateClubScroeRewardState(int clubScore, List<int> rewardScoreList)
    {
        if (tmpl == null)
        {
            Debug.LogError("ClubScoreTemplateVO tmpl is null");
            return;
        }

        if (rewardScoreList.Contains(tmpl.scoreID))
        {
            state = ClubScoreRewardState.Finished;
        }
        else if (tmpl.scoreGrade <= clubScore)
        {
            state = ClubScoreRewardState.Reached;
        }
        else
        {
            state = ClubScoreRewardState.UnReach;
        }
    }
}


public class UIClubContributionPanel : UIPanelCtrlBase 
{
    public UISlider scoreSlider;

    public List<UIClubScoreBox> scoreBoxList;
    public List<UIClubContributeItem> contributeItemList;

    public UILabel selfContribute;
    public UILabel clubLevel;
    public UILabel clubScore;
    public UILabel todayContributePersonNum;
    public UISprite expSprit;

    public UIParticleEffect sucEffect;
    public UILabel sucEffectLabel;

    private GC_Get_Contribute_State_Msg contributeStateMsg;
    /// <summary>
    /// The callbacks registered here must match the five removed in _OnClose.
    /// </summary>
    protected override void _OnOpen(params object[] obj)
    {
        DynamicDataCenter.RequestData(EmDataType.CLUB_PUBLIC_INFO, UpdateClubPublicInfo);
        DynamicDataCenter.RequestData(EmDataType.CLUB_PERSONAL_INFO, UpdateClubPersonalInfo);
        DynamicDataCenter.RequestData(EmDataType.CLUB_CONTRIBUTION_STATE, ReciveClubContributionState);
        DynamicDataCenter.RequestData(EmDataType.CLUB_SCORE_REWARD, ReciveClubScoreReward);
        DynamicDataCenter.RequestData(EmDataType.CLUB_CONTRIBUTION, ReciveClubContribution);
        
        // The slider is reset to 0 so it does not show stale progress before the state reply
        // arrives.
        ClubCGMessage.CG_Get_Contribute_State(RoleDataCenter.roleInfoData.roleInfoBean.clubId);
        scoreSlider.value = 0;
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_PUBLIC_INFO, UpdateClubPublicInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_PERSONAL_INFO, UpdateClubPersonalInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_CONTRIBUTION_STATE, ReciveClubContributionState);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_SCORE_REWARD, ReciveClubScoreReward);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_CONTRIBUTION, ReciveClubContribution);
    }

    /// <summary>
    /// 刷新社团基本信息
    /// </summary>
    private void UpdateClubPublicInfo(params object[] paras)
    {
        clubLevel.text = string.Format("LV.{0}", ClubDataCenter.clubInfo.lv);
        clubScore.text = ClubDataCenter.clubInfo.score.ToString();
        todayContributePersonNum.text = string.Format("{0}/{1}", ClubDataCenter.clubInfo.contributeNum, ClubDataCenter.clubInfo.memberNum);

        // contributeStateMsg stays null until the first state reply, so a club info update before
        // then only refreshes the labels.
        if (contributeStateMsg != null)
        {
            RefreshScoreBoxList(contributeStateMsg.scoreLv, contributeStateMsg.rewardScoreIdList);
        }
    }

    /// <summary>
    /// 刷新个人信息
    /// </summary>
    private void UpdateClubPersonalInfo(params object[] paras) 
    {
        selfContribute.text = ClubDataCenter.myInfo.totalContribute.ToString();
    }

    /// <summary>
    /// 接收任务完成状态
    /// </summary>
    public void ReciveClubContributionState(params object[] paras)
    {
        if (paras == null || paras.Length == 0) return;

        GC_Get_Contribute_State_Msg contributeStateMsg = paras[0] as GC_Get_Contribute_State_Msg;
        if (contributeStateMsg == null)
        {
            return;
        }

        this.contributeStateMsg = contributeStateMsg;

        RefreshScoreBoxList(contributeStateMsg.scoreLv, contributeStateMsg.rewardScoreIdList);
        RefreshContributionList(contributeStateMsg.contributeFinishIdList);
    }

    /// <summary>
    /// 接收领取积分版奖励
    /// </summary>
    private void ReciveClubScoreReward(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            return;
        }

        GC_Get_Score_Reward_Msg msg = paras[0] as GC_Get_Score_Reward_Msg;
        if (msg == null)
        {
            return;
        }

        // This relies on contributeStateMsg having been cached by ReciveClubContributionState. The
        // claimed id is added locally, so the box turns Finished without a new state request.
        contributeStateMsg.rewardScoreIdList.Add(msg.scoreId);
        RefreshScoreBoxList(contributeStateMsg.scoreLv, contributeStateMsg.rewardScoreIdList);
    }

    /// <summary>
    /// 接收日常贡献成功
    /// </summary>
    private void ReciveClubContribution(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            return;
        }

        GC_Contribution_Msg msg = paras[0] as GC_Contribution_Msg;
        if (msg == null)
        {
            return;
        }

        ShowSucEffect();
        // The finished id is added to the cached list, and every row is rebuilt from it.
        contributeStateMsg.contributeFinishIdList.Add(msg.contributeId);
        RefreshContributionList(contributeStateMsg.contributeFinishIdList);
    }

    /// <summary>
    /// 显示成功特效
    /// </summary>
    private void ShowSucEffect()
    {
        sucEffectLabel.gameObject.SetActive(true);
        // The label starts at y = -200 with scale 0. Over 0.7 seconds it moves to y = 50 and grows
        // to scale 1. It is hidden when the scale tween finishes.
        sucEffectLabel.transform.localPosition = new Vector3(0, -200, 0);
        sucEffectLabel.transform.localScale = Vector3.zero;
        
        TweenPosition.Begin(sucEffectLabel.gameObject, 0.7f, new Vector3(0, 50, 0));
        TweenScale.Begin(sucEffectLabel.gameObject, 0.7f, Vector3.one).SetOnFinished((() =>
            {
                sucEffectLabel.gameObject.SetActive(false);
            }));
        
        sucEffect.Play();
    }

    /// <summary>
    /// 刷新积分版的状态
    /// </summary>
    /// <param name="scoreClubLv">来自服务器的返回的: 获取社团贡献状态的 scoreLv </param>
    /// <param name="rewardScoreList">来自服务器的返回的: 获取社团贡献状态的 rewardScoreIdList</param>
    public void RefreshScoreBoxList(int scoreClubLv, List<int> rewardScoreList)
    {
        // The club level template supplies the four score template ids. Without it nothing is
        // redrawn.
        ClubTemplateVO clubTmpl = ClubTemplateVODataCenter.GetTemplateVO(scoreClubLv);//拿到社团等级的模板
        if (clubTmpl == null)
        {
            return;
        }

        //处理数据
        List<ClubScoreData> scoreDataList = new List<ClubScoreData>();

        ClubScoreData score1 = new ClubScoreData();
        score1.tmpl = ClubScoreTemplateVODataCenter.GetTemplateVO(clubTmpl.scoreID1);
        score1.UpdateClubScroeRewardState(ClubDataCenter.clubInfo.score, rewardScoreList);
        scoreDataList.Add(score1);

        ClubScoreData score2 = new ClubScoreData();
        score2.tmpl = ClubScoreTemplateVODataCenter.GetTemplateVO(clubTmpl.scoreID2);
        score2.UpdateClubScroeRewardState(ClubDataCenter.clubInfo.score, rewardScoreList);
        scoreDataList.Add(score2);

        ClubScoreData score3 = new ClubScoreData();
        score3.tmpl = ClubScoreTemplateVODataCenter.GetTemplateVO(clubTmpl.scoreID3);
        score3.UpdateClubScroeRewardState(ClubDataCenter.clubInfo.score, rewardScoreList);
        scoreDataList.Add(score3);

        ClubScoreData score4 = new ClubScoreData();
        score4.tmpl = ClubScoreTemplateVODataCenter.GetTemplateVO(clubTmpl.scoreID4);
        score4.UpdateClubScroeRewardState(ClubDataCenter.clubInfo.score, rewardScoreList);
        scoreDataList.Add(score4);

        //更新ui
        float width = expSprit.localSize.x - 10f;

        //slider上小箱子的位置
        score1.scorePercent = 0.25f;
        score2.scorePercent = 0.5f;
        score3.scorePercent = 0.75f;
        score4.scorePercent = 1f;

        // Exactly four boxes are expected. With any other count the boxes are left as they were,
        // and so are the slider and progress.
        if (scoreDataList.Count != scoreBoxList.Count) return;
        for (int i = 0; i < scoreBoxList.Count; i++)
        {
            scoreBoxList[i].SetData(scoreDataList[i]);

            //坐标
            Vector3 pos = new Vector3(0, 0, 0);
            // Boxes sit at a fraction of the bar width less 10. With a localSize.x of 410 the
            // width is 400, and the boxes land at x = 100, 200, 300 and 400.
            pos.x = scoreDataList[i].scorePercent * width;
            scoreBoxList[i].gameObject.transform.localPosition = pos;
        }

        //刷新前面进度
        float lastScorePercent = 0f;
        float lastScore = 0f;
        for (int i = 0; i < scoreDataList.Count; i++)
        {
            // Each grade fully passed moves the fill to its box's percent. The first grade not
            // passed adds a linear share of its segment. For grades 100, 200, 300 and 400 and a
            // score of 250: 0.25, then 0.5, then 0.5 + 0.25 × (250−200)/(300−200) = 0.625. A score
            // above every grade gives 1. A score exactly on a grade lands on that box.
            if (ClubDataCenter.clubInfo.score > scoreDataList[i].tmpl.scoreGrade)
            {
                lastScorePercent = scoreDataList[i].scorePercent;
            }
            else
            {
                float amPercent = (scoreDataList[i].scorePercent - lastScorePercent) *
                                  ((ClubDataCenter.clubInfo.score - lastScore) / (scoreDataList[i].tmpl.scoreGrade - lastScore));

                lastScorePercent += amPercent;
                break;
            }

            lastScore = scoreDataList[i].tmpl.scoreGrade;
        }

        scoreSlider.value = lastScorePercent;

        foreach (ClubScoreData data in scoreDataList)
        {
            if (data.state == ClubScoreRewardState.Reached)
            {
                return;
            }
        }
    }

    /// <summary>
    /// 刷新社团贡献的状态
    /// </summary>
    /// <param name="contributionFinishList">来自服务器的返回的: 获取社团贡献状态的 contributeFinishIdList</param>
    public void RefreshContributionList(List<int> contributionFinishList)
    {
        List<ClubContributionData> contributionDataList = new List<ClubContributionData>();
        // One row of data is built per offer template, in template array order, with isFinish true
        // when the offerID is in the finished list.
        foreach (OfferTemplateVO tmpl in OfferTemplateVODataCenter.instance.array)
        {
            ClubContributionData data = new ClubContributionData();
            data.tmpl = tmpl;
            data.isFinish = contributionFinishList.Contains(tmpl.offerID);
            contributionDataList.Add(data);
        }

        // Rows are filled only when the template count equals the number of row items. Otherwise
        // none is updated.
        if (contributionDataList.Count != contributeItemList.Count) return;
        for (int i = 0; i < contributeItemList.Count; i++)
        {
            contributeItemList[i].SetData(contributionDataList[i]);
        }
    }

    /// <summary>
    /// 帮助按钮
    /// </summary>
    public void OnHelpClick()
    {
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", StormLocalization.Get("club_contribute_help"));
    }
}
