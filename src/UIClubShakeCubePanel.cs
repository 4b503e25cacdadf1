/*
 * Drives the club dice-shake screen: it shows a dice model with an idle animation, requests shake
 * data and rank data on open, and switches between the shake view and the result view. Shake data
 * arrives through SetShakeCubeBaseInfo, which fills the counters, picks the change-cost template
 * and change buttons, and on the first callback after opening restores a pending result. Button
 * handlers send club dice messages. ShowShakeResultBegin hides the result, may play the shaking
 * clip, and schedules ShowShakeCubeResult with Invoke, which fills the dice and rewards for the
 * current image count. Rank lists come in through ShowRankPanelInfo and the public
 * RefreshRankGrid.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIClubShakeCubePanel : UIPanelCtrlBase
{
    /// <summary>
    /// Assigned in Start, which runs after Awake; nothing here clears it.
    /// </summary>
    public static UIClubShakeCubePanel Instance;

    public List<AwardCtrl> previewshakeResultBestAwardLst;

    public UIParticleEffect qiantongEffect;
    public UIWidget layerCompareImg;

    //顶部标题
    public UILabel lblLeftFreeShakeTimes;

    //摇色子动画
    public UIClubShakeCubeCollection shakeCubeResult;

    //奖励内容
    public List<AwardCtrl> shakeResultAwardLst;
    public GameObject objResultAwardLst;

    //摇色子动画界面
    public GameObject objShakePanel;
    //奖励内容界面
    public GameObject objShakeResultpanel;

    //获取奖励、免费更换奖励、钻石更换奖励、放弃奖励
    public GameObject objResultBtnLblCollection;
    public GameObject objBtnGetAward;
    public UIButton objBtnChangeFree;
    public UIButton objBtnChangeUseDiamond;
    public UILabel lblCostDiamond;
    public UILabel lblLeftFreeChangeTimes2;

    public UIToggle toggleSkipAni;

    public UISuperGrid grid;
    public UISuperGrid gridClubPlayerHeadNum;
    public GameObject prefabRankItem;
    public GameObject prefabClubPlayerHeadNumItem;

    public UILabel lblMyClubRank;
    public UILabel lblMyClubName;

    [HideInInspector]
    public Animation aniShakeCube;

    [HideInInspector]
    public ClubDodHeroTemplateVO clubDodHeroTempVO;
    [HideInInspector]
    public ClubDodHeroTemplateVO bestClubDodHeroTempVO;

    /// <summary>
    /// Copied from toggleSkipAni on open and on each toggle click; when true, results appear
    /// without the shaking clip.
    /// </summary>
    bool isSkipAni;
    bool isChangeResult;

    ClubDodHeroChangeTemplateVO clubDodHeroChangeTempVO;

    [HideInInspector]
    public List<RewardData> rewardAwardDatas = new List<RewardData>();
    [HideInInspector]
    public List<RewardData> bestRewardAwardDatas = new List<RewardData>();

    /// <summary>
    /// True from open until the first SetShakeCubeBaseInfo call, so only that call can restore an
    /// in-progress result; _OnClose sets it back.
    /// </summary>
    private bool isopenFirst = true;
    /// <summary>
    /// Records the isFirstOpen argument of the last ShowShakeResultBegin call.
    /// </summary>
    private bool isShowPreResult;
    #region 现象处理
    private void Start()
    {
        Instance = this;
    }

    private void Awake()
    {
        Init();
    }
    /// <summary>
    /// Finds the child effect named UI_qiantong and binds its layering to layerCompareImg; if
    /// several children share that name, the last one found is kept.
    /// </summary>
    void Init()
    {
        UIParticleEffect[] effects = GetComponentsInChildren<UIParticleEffect>();
        foreach (var item in effects)
        {
            if (item.name == "UI_qiantong")
            {
                qiantongEffect = item;
                qiantongEffect.SetLayerWidget(layerCompareImg);
            }
        }
    }
    #endregion

    #region UIPanelCtrlBase

    protected override void _OnOpen(params object[] obj)
    {
        // The model is created once per open; _OnClose releases it and nulls aniShakeCube so the
        // next open creates a new one.
        if (aniShakeCube == null)
        {
            // 显示骰子模型
            GameObject obKaizi = DisplayModelManager.ShowShaiZi();
            if (obKaizi != null)
            {
                aniShakeCube = obKaizi.GetComponentInChildren<Animation>();
            }
        }

        if (aniShakeCube != null)
        {
            aniShakeCube.Play(QianTongAniType.DaiJi01.ToString());
        }

        if (qiantongEffect != null)
        {
            qiantongEffect.Play();
        }

        isSkipAni = toggleSkipAni.value;

        // Re-enabled on each open; SetShakeCubeBaseInfo may disable them again once shake data
        // arrives.
        objBtnChangeUseDiamond.isEnabled = true;
        objBtnChangeFree.isEnabled = true;
        // Starts on the shake view with every dice result hidden until data arrives.
        ShowShakeResultEnd();
        // Registers SetShakeCubeBaseInfo for shake data; _OnClose removes it so later updates do
        // not reach a closed panel.
        DynamicDataCenter.RequestData(EmDataType.ShakeData, SetShakeCubeBaseInfo, true);

        ShowPreviewBestAwardList();

        // 发送同盟活动摇色子的排行榜查询
        ClubDiceCGMessage.CG_Club_Dice_Rank(true);
        ClubDiceCGMessage.CG_Club_Show_Image(ClubDataCenter.clubInfo.id ,true);
    }


    protected override void _OnClose()
    {
        DisplayModelManager.ReleaseShaiZi();

        aniShakeCube = null;
        isopenFirst = true;
        shakeCubeResult.preShakeDiceCount = 0;
        DynamicDataCenter.RemoveCallBack(EmDataType.ShakeData, SetShakeCubeBaseInfo);
    }
    #endregion

    /// <summary>
    /// 设置换色子的基础模块
    /// </summary>
    public void SetShakeCubeBaseInfo(params object[] objs)
    {
        lblLeftFreeShakeTimes.text = ClubShakeDiceDataCenter.shakeDiceData.gameTimes.ToString();
        // The change-cost template is looked up by paid change count + 1, e.g. after 2 paid
        // changes it asks for entry 3. When no such entry exists, the loop takes the template with
        // the largest num, so the cost stays at the highest tier.
        clubDodHeroChangeTempVO = ClubDodHeroChangeTemplateVODataCenter.GetTemplateVO(ClubShakeDiceDataCenter.shakeDiceData.payChangeShakeTimes + 1, true);

        if (clubDodHeroChangeTempVO == null)
        {
            int max = 0;
            foreach (var templatVo in ClubDodHeroChangeTemplateVODataCenter.instance.array)
            {
                if (templatVo.num > max)
                {
                    clubDodHeroChangeTempVO = templatVo;
                    max = templatVo.num;
                }
            }
        }
        if (clubDodHeroChangeTempVO != null)
        {
            lblCostDiamond.text = clubDodHeroChangeTempVO.cost.ToString();
        }
        // Shows free changes left over the godherochangetime constant.
        lblLeftFreeChangeTimes2.text = string.Format("{0}/{1}", ClubShakeDiceDataCenter.shakeDiceData.changeShakeTimes, StaticDataCenter.GetConstVO().godherochangetime);

        // Only one change button is visible: the free one while free changes remain, otherwise the
        // diamond one if a cost template exists. Both are disabled once imageCount reaches the
        // number of dice slots in shakeCubeResult.
        objBtnChangeFree.gameObject.SetActive(ClubShakeDiceDataCenter.shakeDiceData.changeShakeTimes > 0);
        objBtnChangeUseDiamond.gameObject.SetActive(ClubShakeDiceDataCenter.shakeDiceData.changeShakeTimes <= 0 && clubDodHeroChangeTempVO != null);
        objBtnChangeUseDiamond.isEnabled = ClubShakeDiceDataCenter.shakeDiceData.imageCount < this.shakeCubeResult.shakeCubeResultLst.Count;
        objBtnChangeFree.isEnabled = ClubShakeDiceDataCenter.shakeDiceData.imageCount < this.shakeCubeResult.shakeCubeResultLst.Count;
        // gameStatus 1 on the first data after opening restores the result view; isFirstOpen makes
        // ShowShakeResultBegin skip the shaking clip.
        if (ClubShakeDiceDataCenter.shakeDiceData.gameStatus == 1 && isopenFirst)
        {
            ShowShakeResultBegin(false, true);
        }
        isopenFirst = false;
    }

    public void OnBtnShakeClicked()
    {
        // Sends the start request only while shakes remain; otherwise shows a localized notice.
        if (ClubShakeDiceDataCenter.shakeDiceData.gameTimes > 0)
        {
            ClubDiceCGMessage.CG_Club_Start_Dice(RoleDataCenter.roleInfoData.roleInfoBean.clubId, RoleDataCenter.roleInfoData.roleInfoBean.roleKey, true);
        }
        else
        {
            MUtils.ShowNotice(StormLocalization.Get("Shake_LeftTimes_NotEnough"));
        }
    }

    public void OnBtnGoToShopClicked()
    {
        UIPanelManagerClub.GetInstance().OpenPanel("ShakeDiceShopPanel");
    }

    public void OnBtnHelpClicked()
    {
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", StormLocalization.Get("clubShakeDice_help"));
    }

    public void OnBtnGetAwardClicked()
    {
        ClubDiceCGMessage.CG_Club_Accounts_Dice(RoleDataCenter.roleInfoData.roleInfoBean.clubId, RoleDataCenter.roleInfoData.roleInfoBean.roleKey, true);
    }

    public void OnBtnFreeChangeAwardClicked()
    {
        if (ClubShakeDiceDataCenter.shakeDiceData.changeShakeTimes > 0)
        {
            // The fourth argument is 1 for a free change here and 0 in the diamond handler.
            ClubDiceCGMessage.CG_Club_Change_Dice(RoleDataCenter.roleInfoData.roleInfoBean.clubId, RoleDataCenter.roleInfoData.roleInfoBean.roleKey, 1, true);
        }
        else
        {
            MUtils.ShowNotice(StormLocalization.Get("Shake_LeftTimes_NotEnough"));
        }
    }
    public void OnBtnDiamondChangeAwardClicked()
    {
        // Without a template no cost is known, so the click is ignored.
        if (clubDodHeroChangeTempVO == null)
        {
            return;
        }

        // Compares the template cost with the diamond balance; when it is too low, the material
        // source panel for diamonds opens instead of sending the change.
        if (clubDodHeroChangeTempVO.cost <= RoleDataCenter.roleInfoData.roleResBean.diamond)
        {
            ClubDiceCGMessage.CG_Club_Change_Dice(RoleDataCenter.roleInfoData.roleInfoBean.clubId, RoleDataCenter.roleInfoData.roleInfoBean.roleKey, 0, true);
        }
        else
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, EItemType.Diamond);
        }
    }

    public void OnToggleSkipAniClicked()
    {
        isSkipAni = toggleSkipAni.value;
    }

    public void OnBtnViewClubOwnHeadRankClicked()
    {
        UIPanelManagerClub.GetInstance().OpenPanel("ClubHeadRankPanel");
    }

    public void OnBtnViewMyClubInnerHeadClicked()
    {
        ClubDiceCGMessage.CG_Club_Show_Image(ClubDataCenter.clubInfo.id,true);
    }


    /// <summary>
    /// Switches to the result view with rewards, toggle and result buttons hidden, then schedules
    /// ShowShakeCubeResult. Invoke finds these methods by name, so renaming ShowShakeCubeResult or
    /// ShowChangeShakeCubeResult breaks the calls.
    /// </summary>
    public void ShowShakeResultBegin(bool isChange, bool isFirstOpen)
    {
        isShowPreResult = isFirstOpen;

        objResultAwardLst.gameObject.SetActive(false);
        toggleSkipAni.gameObject.SetActive(false);
        for (int i = 0; i < shakeResultAwardLst.Count; i++)
        {
            shakeResultAwardLst[i].gameObject.SetActive(false);
        }

        objShakePanel.SetActive(false);
        objShakeResultpanel.SetActive(true);
        objResultBtnLblCollection.SetActive(false);
        isChangeResult = isChange;
        if (isChangeResult)
        {
            shakeCubeResult.ChangeAwardResult(ClubShakeDiceDataCenter.shakeDiceData.imageCount);
            // Waits 0.18 s per dice slot beyond preShakeDiceCount, e.g. 5 slots with 3 already
            // shown gives 0.36 s, then continues in ShowChangeShakeCubeResult.
            Invoke("ShowChangeShakeCubeResult", 0.18f * (shakeCubeResult.shakeCubeResultLst.Count - ClubShakeDiceDataCenter.preShakeDiceCount));
        }
        else if (isSkipAni || isFirstOpen)
        {
            Invoke("ShowShakeCubeResult", 0f);
        }
        else
        {
            // Without a model or a YaoDong01 clip the result is shown at once; otherwise it
            // appears after the clip's length.
            if (aniShakeCube != null && aniShakeCube.GetClip(QianTongAniType.YaoDong01.ToString()) != null)
            {
                aniShakeCube.Play(QianTongAniType.YaoDong01.ToString());
                Invoke("ShowShakeCubeResult", aniShakeCube.GetClip(QianTongAniType.YaoDong01.ToString()).length);
            }
            else
            {
                Invoke("ShowShakeCubeResult", 0f);
            }
        }
    }

    /// <summary>
    /// Final step of every path: shows the dice for the current image count, fills the rewards,
    /// then reveals the result buttons.
    /// </summary>
    void ShowShakeCubeResult()
    {
        shakeCubeResult.ShowShakeAwardResult(ClubShakeDiceDataCenter.shakeDiceData.imageCount);
        ShowShakeAwardResult();
        objResultBtnLblCollection.SetActive(true);
    }

    /// <summary>
    /// After the change delay, follows the same skip, clip or immediate choice as a normal shake.
    /// </summary>
    void ShowChangeShakeCubeResult()
    {
        if (isSkipAni)
        {
            Invoke("ShowShakeCubeResult", 0f);
        }
        else
        {
            if (aniShakeCube != null && aniShakeCube.GetClip(QianTongAniType.YaoDong01.ToString()) != null)
            {
                aniShakeCube.Play(QianTongAniType.YaoDong01.ToString());
                Invoke("ShowShakeCubeResult", aniShakeCube.GetClip(QianTongAniType.YaoDong01.ToString()).length);
            }
            else
            {
                Invoke("ShowShakeCubeResult", 0f);
            }
        }
    }

    /// <summary>
    /// Treats the last template in the array as the best result, so the array must not be empty.
    /// All three reward slots are added without checking their counts, unlike ShowShakeAwardResult,
    /// so previewshakeResultBestAwardLst needs at least three entries.
    /// </summary>
    void ShowPreviewBestAwardList()
    {
        for (int i = 0; i < previewshakeResultBestAwardLst.Count; i++)
        {
            previewshakeResultBestAwardLst[i].gameObject.SetActive(false);
        }

        bestClubDodHeroTempVO = ClubDodHeroTemplateVODataCenter.instance.array[ClubDodHeroTemplateVODataCenter.instance.array.Length-1];
        if (bestClubDodHeroTempVO == null)
        {
            return;
        }

        bestRewardAwardDatas.Clear();
        RewardData rewardData = new RewardData();
        rewardData.rewardId = bestClubDodHeroTempVO.rewardID1;
        rewardData.rewardCount = bestClubDodHeroTempVO.rewardNum1;
        rewardData.rewardKind = bestClubDodHeroTempVO.rewardType1;
        bestRewardAwardDatas.Add(rewardData);
        rewardData = new RewardData();
        rewardData.rewardId = bestClubDodHeroTempVO.rewardID2;
        rewardData.rewardCount = bestClubDodHeroTempVO.rewardNum2;
        rewardData.rewardKind = bestClubDodHeroTempVO.rewardType2;
        bestRewardAwardDatas.Add(rewardData);
        rewardData = new RewardData();
        rewardData.rewardId = bestClubDodHeroTempVO.rewardID3;
        rewardData.rewardCount = bestClubDodHeroTempVO.rewardNum3;
        rewardData.rewardKind = bestClubDodHeroTempVO.rewardType3;
        bestRewardAwardDatas.Add(rewardData);

        for (int i = 0; i < bestRewardAwardDatas.Count; i++)
        {
            previewshakeResultBestAwardLst[i].gameObject.SetActive(true);
            previewshakeResultBestAwardLst[i].SetRewardData(bestRewardAwardDatas[i], true);
        }
    }

    void ShowShakeAwardResult()
    {
        // Uses the template for imageCount + 1, e.g. imageCount 2 reads template 3. Rewards with a
        // count of 0 or less are left out, so only the first rewardAwardDatas.Count slots are
        // shown and the rest stay hidden from ShowShakeResultBegin.
        clubDodHeroTempVO = ClubDodHeroTemplateVODataCenter.GetTemplateVO(ClubShakeDiceDataCenter.shakeDiceData.imageCount + 1, true);
        if (clubDodHeroTempVO == null)
        {
            return;
        }
        rewardAwardDatas.Clear();
        RewardData rewardData = null;
        if (clubDodHeroTempVO.rewardNum1 > 0)
        {
            rewardData = new RewardData();
            rewardData.rewardId = clubDodHeroTempVO.rewardID1;
            rewardData.rewardCount = clubDodHeroTempVO.rewardNum1;
            rewardData.rewardKind = clubDodHeroTempVO.rewardType1;
            rewardAwardDatas.Add(rewardData);
        }
        if (clubDodHeroTempVO.rewardNum2 > 0)
        {
            rewardData = new RewardData();
            rewardData.rewardId = clubDodHeroTempVO.rewardID2;
            rewardData.rewardCount = clubDodHeroTempVO.rewardNum2;
            rewardData.rewardKind = clubDodHeroTempVO.rewardType2;
            rewardAwardDatas.Add(rewardData);
        }
        if (clubDodHeroTempVO.rewardNum3 > 0)
        {
            rewardData = new RewardData();
            rewardData.rewardId = clubDodHeroTempVO.rewardID3;
            rewardData.rewardCount = clubDodHeroTempVO.rewardNum3;
            rewardData.rewardKind = clubDodHeroTempVO.rewardType3;
            rewardAwardDatas.Add(rewardData);
        }

        for (int i = 0; i < rewardAwardDatas.Count; i++)
        {
            shakeResultAwardLst[i].gameObject.SetActive(true);
            shakeResultAwardLst[i].SetRewardData(rewardAwardDatas[i], true);
        }
        toggleSkipAni.gameObject.SetActive(true);
        objResultAwardLst.gameObject.SetActive(true);
    }

    /// <summary>
    /// Returns to the shake view, hiding every dice result and the result view.
    /// </summary>
    public void ShowShakeResultEnd()
    {
        objShakePanel.SetActive(true);
        for (int i = 0; i < shakeCubeResult.shakeCubeResultLst.Count; i++)
        {
            shakeCubeResult.shakeCubeResultLst[i].gameObject.SetActive(false);
        }
        objShakeResultpanel.SetActive(false);
    }

    /// <summary>
    /// Fills the club ranking grid, then shows the own club's rank if its id is in the list, or the
    /// localized no-rank text if not.
    /// </summary>
    public void ShowRankPanelInfo(List<ClubDiceRankBean> rankMsg)
    {
        RefreshRankGrid(rankMsg);

        lblMyClubName.text = ClubDataCenter.clubInfo.clubName;
        lblMyClubRank.text = StormLocalization.Get("Impress_lable_NoRank");
        foreach (ClubDiceRankBean item in rankMsg)
        {
            if (item.clubId == ClubDataCenter.clubInfo.id)
            {
                lblMyClubRank.text = item.rank.ToString();
                break;
            }
        }
    }

    void RefreshRankGrid(List<ClubDiceRankBean> rankMsg)
    {
        grid.ClearObjList();
        grid.SetInfoList(rankMsg, prefabRankItem, false, false);
        // Registers this panel's GameObject and the method name OnClubOwnHeadClicked as the row
        // click callback.
        grid.SetCallBackFunction(gameObject, "OnClubOwnHeadClicked", true);
    }

    /// <summary>
    /// Overload for member rows: fills the second grid with ClubDiceRoleBean entries using the
    /// player head prefab and registers no click callback.
    /// </summary>
    public void RefreshRankGrid(List<ClubDiceRoleBean> rankMsg)
    {

        gridClubPlayerHeadNum.ClearObjList();
        gridClubPlayerHeadNum.SetInfoList(rankMsg, prefabClubPlayerHeadNumItem, false, false);
    }
}
