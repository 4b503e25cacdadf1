/*
 * Drives the prize wheel screen. On open it requests wheel data, then fills labels, reward icons
 * and log grids from the show and play replies. A play reply stores its results in the shared
 * RouletteLogic state and calls PlayRotation, after which Update runs RotateReward every frame
 * until the wheel stops. A scale tween, the result panel and SureCallBack then bring the screen
 * back to idle. PlayState gates the buttons and the lights, which update once per second. Closing
 * unregisters both callbacks and clears the shared logs and reward lists.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// 大转盘面板解析
/// </summary>
public class RoulettePanel : UIPanelCtrlBase
{
    /// <summary>
    /// Restarted with the server's freeTime on every show and play reply, with TimeOver as its end
    /// callback; ShowTimeFunc formats its text.
    /// </summary>
    public UICountDownTimer countDownTimer;
    public UILabel lblLeftReward; //奖池剩余数量
    public UILabel lblMaxGet; //最大奖励数量
    public UISuperGrid logGrid;
    public UISuperGrid logGrid1;
    public GameObject logItem;
    public GameObject logItem1;
    public Transform rouletteBg; //转盘最底下的背景
    public UIPanel rewardParent; //转盘外层Panel
    public UIIconCtrl[] rewardIcons; //转盘上每项奖励数据
    public GameObject destBlueBg;//转盘中间的大蓝色背景，用于控制是否滚动转盘时的大蓝色背景
    public Transform tureRotateParent; //转盘中间滚动转盘，用于控制是否滚动转盘时
    
    public UILabel oneTimeFree;
    public UILabel oneTimeMoney;
    /// <summary>
    /// Visible only while the single free spin is cooling down; when it finishes it calls
    /// OneTimeOver.
    /// </summary>
    public UICountDownTimer oneTimeCountTimer;
    public UILabel tenTimesMoney; //十次转盘需要钻石

    public UILabel rightTips; //规则描述

    public UILabel lblExchangeValue;

    public UISprite[] sprLights; //流星灯光

    public UISprite btnTipsHight1; //左右提示框高亮 1是左
    public UISprite btnTipsHight2; //左右提示框高亮 2是右

    /// <summary>
    /// Applied once per frame in the first two seconds of a spin, so the turning speed follows the
    /// frame rate.
    /// </summary>
    private const float TIME_STEP = 10f; //转动速度
    private int desIndex = -1; //转动中奖ID

    /// <summary>
    /// Seconds since the current spin began; it is reset to 0 when the wheel stops at 3.2 seconds.
    /// </summary>
    private float mTime = 0f;
    /// <summary>
    /// Diamond costs of one spin and ten spins from the last show reply, compared with owned
    /// diamonds before a paid spin.
    /// </summary>
    private int oneTimePaste;
    private int tenTimePaste;
    /// <summary>
    /// True when the next single spin is free; set from the remaining cooldown and by OneTimeOver.
    /// </summary>
    private bool isOneTimeFree = true;

    private int PlayState = 0; //-2是转动中，-1是转动结束到显示结果，0是交替闪烁

    /// <summary>
    /// True while no spin animation runs; PlayRotation only starts a spin when it is true, so a
    /// play reply that arrives mid-spin does not restart the wheel.
    /// </summary>
    private bool isPause = true;

    /// <summary>
    /// Set when the exchange shop opens, so _OnResume re-reads the essence only after coming back
    /// from it.
    /// </summary>
    private bool isGoBackFromShop = false;

    /// <summary>
    /// Step counter for idle blinking; even and odd values swap which half of the lights is lit.
    /// </summary>
    private int temI = 0;

    private int curOp = 1;             //这次转盘获得的积分

    /// <summary>
    /// 马上就要开始了
    /// </summary>
    private void Start()
    {
        // UpdateLight runs at once and then every second while the component is alive.
        InvokeRepeating("UpdateLight", 0, 1);
    }

    private void Update()
    {
        // desIndex stays -1 until PlayRotation finds a target, so no frame turns the wheel without
        // one.
        if(!isPause && desIndex >= 0)
        {
            RotateReward();
        }
    }

    #region 灯光闪烁
    /// <summary>
    /// 灯光闪烁
    /// </summary>
    private void UpdateLight()
    {
        // While idle, temI alternates 0 and 1 each second, so the lit half swaps every call.
        if (PlayState == 0)
        {
            ShowLight(temI % 2);
            temI ++;
            return;
        }

        else
        {
            // During a spin or its result, the state value itself selects all dark or all lit, and
            // temI restarts so blinking resumes from the even lights.
            ShowLight(PlayState);
            temI = 0;
        }
    }
    #endregion

    #region 打开与关闭界面

    protected override void _OnOpen(params object[] obj)
    {
        // Both callbacks are registered before the show request is sent, so the reply finds its
        // handler; the score stays 0 until that reply sets it.
        DynamicDataCenter.RequestData(EmDataType.TURNTABLE_PLAY, OnShowPlayTurnTable, true);
        DynamicDataCenter.RequestData(EmDataType.TURNTABLE_SHOW, OnShowTurnTable, true);
        TurntableCGMessage.CG_Show_TurnTable(true);

        RouletteLogic.myOwnScore = 0;
        RouletteLogic.isRouletteUIShow = true;
    }
    protected override void _OnClose()
    {
        base._OnClose();
        destBlueBg.SetActive(false);

        // Unregistering and emptying the shared RouletteLogic lists means a later open starts only
        // from fresh server data.
        DynamicDataCenter.RemoveCallBack(EmDataType.TURNTABLE_PLAY, OnShowPlayTurnTable);
        DynamicDataCenter.RemoveCallBack(EmDataType.TURNTABLE_SHOW, OnShowTurnTable);
        RouletteLogic.personAwardLogs.Clear();
        RouletteLogic.allAwardLogs.Clear();
        RouletteLogic.roulettleDatas.Clear();
        RouletteLogic.playRewardDatas = null;

        RouletteLogic.isRouletteUIShow = false;
        RouletteLogic.myOwnScore = 0;
    }
    protected override void _OnResume()
    {
        base._OnResume();
        // The essence value is re-read from role data only when returning from the exchange shop,
        // because purchases there change it.
        if (lblExchangeValue != null && isGoBackFromShop == true)
        {
            isGoBackFromShop = false;
            lblExchangeValue.text = RoleDataCenter.roleInfoData.roleResBean.turntableessence.ToString();
            RouletteLogic.myOwnScore = RoleDataCenter.roleInfoData.roleResBean.turntableessence;
        }
    }
    #endregion

    #region GVM_Show_TurnTable处理
    public void OnShowTurnTable(params object[] param)
    {
        if (param.Length <= 0)
            return;

        GC_Show_TurnTable_Msg msg = (GC_Show_TurnTable_Msg)param[0];
        lblLeftReward.text = msg.poolDiamond.ToString();

        // 显示免费次数
        OneTimeBtnState(msg.remainFreeTime);

        oneTimeMoney.text = msg.oneTurnCost.ToString();
        oneTimePaste = msg.oneTurnCost;
        tenTimePaste = msg.tenTurnCost;
        tenTimesMoney.text = msg.tenTurnCost.ToString();
        // The rule text is the localized template filled with the pool share and the score that
        // each spin gives.
        rightTips.text = string.Format(StormLocalization.Get("Roulette_Descript"), msg.oneTurnGivePool, msg.oneTurnScore);
        RouletteLogic.myOwnScore = msg.trurnTableScore;

        lblExchangeValue.text = RouletteLogic.myOwnScore.ToString();

        // Each show reply restarts the countdown from the server's freeTime.
        countDownTimer.StartCountDown(msg.freeTime, this.gameObject, "TimeOver");
        countDownTimer.SetShowTimeFunc(ShowTimeFunc);

        RouletteLogic.personAwardLogs = msg.personRecordList;
        RouletteLogic.allAwardLogs = msg.serverRecordList;
        RouletteLogic.roulettleDatas = msg.rewardItemDataList;

        // The personal log is shown first, and the wheel icons are filled from the reward list
        // just stored.
        ShowLogs(true);
        ShowRotateDatas(msg.poolDiamond);

        return;
    }

    /// <summary>
    /// 设置倒计时的显示函数，由天、时、分、秒组成
    /// </summary>
    /// <param name="time"></param>
    /// <param name="timeLabel"></param>
    private void ShowTimeFunc(long time, UILabel timeLabel)
    {
        // time is in milliseconds. For example, 90061000 gives d 1, h 1, m 1 and s 1, shown as 1,
        // the localized day word, then 01:01:01. Below one day only hh:mm:ss appears.
        long d = time / (1000 * 3600 * 24);
        long h = time % (1000 * 3600 * 24) / (1000 * 3600);
        long m = time % (1000 * 3600) / (1000 * 60);
        long s = time % (1000 * 60) / 1000;

        if (d > 0)
        {
            timeLabel.text = d + StormLocalization.Get("Id_General_Day") +
                                 string.Format("{0:00}:{1:00}:{2:00}", h, m, s);
        }
        else
        {
            timeLabel.text = string.Format("{0:00}:{1:00}:{2:00}", h, m, s);
        }
    }

    #endregion

    #region GVM_Play_Turntable处理
    /// <summary>
    /// 转盘转动
    /// </summary>
    /// <param name="param"></param>
    public void OnShowPlayTurnTable(params object[] param)
    {
        if (param.Length <= 0)
            return;

        GC_Play_TurnTable_Msg msg = (GC_Play_TurnTable_Msg)param[0];

        // Each play reply restarts the countdown as well.
        countDownTimer.StartCountDown(msg.freeTime, this.gameObject, "TimeOver");

        // Only a reply with exactly one reward, a single spin, updates the one-spin button's free
        // cooldown.
        if (msg.rewardItemDataList.Count == 1)
            OneTimeBtnState(msg.remainFreeTime);

        lblLeftReward.text = msg.poolDiamond.ToString();

        RouletteLogic.personAwardLogs = msg.personRecordList;
        RouletteLogic.allAwardLogs = msg.serverRecordList;
        RouletteLogic.playRewardDatas = msg.rewardItemDataList;

        // Score gained by this play. For example, 40 before and 50 after gives 10, which is later
        // passed to the result panel.
        curOp = msg.trurnTableScore - RouletteLogic.myOwnScore;
        RouletteLogic.myOwnScore = msg.trurnTableScore;
        lblExchangeValue.text = RouletteLogic.myOwnScore.ToString();

        // The close button stays disabled until SureCallBack, or the early exit in PlayRotation,
        // enables it again, so the panel cannot close mid-spin.
        _CloseBtn.GetComponent<BoxCollider>().enabled = false;
        ShowLogs(true);
        // PlayRotation parses lblLeftReward to choose the target slot, so it must run after the
        // pool label is updated above.
        PlayRotation();
    }

    /// <summary>
    /// 转盘抽中得结果
    /// </summary>
    private void ShowPlayTurnTableResult()
    {
        // Swaps the spinning layer for the still wheel and blue background before pulsing the won
        // icon.
        tureRotateParent.gameObject.SetActive(false);
        destBlueBg.gameObject.SetActive(true);
        rouletteBg.gameObject.SetActive(true);

        // The won icon scales forward in 0.05 seconds; TweenFinished then plays the tween in
        // reverse.
        TweenScale ts = rewardIcons[desIndex].GetComponent<TweenScale>();
        if (ts != null)
        {
            ts.eventReceiver = this.gameObject;
            ts.callWhenFinished = "TweenFinished";
            ts.duration = 0.05f;
            ts.PlayForward();
        }
    }


    /// <summary>
    /// 缩小放大结束后回调
    /// </summary>
    private void TweenFinished()
    {
        TweenScale ts = rewardIcons[desIndex].GetComponent<TweenScale>();
        if (ts != null)
        {
            // The second finish, in reverse direction, ends the pulse. A null reward list means
            // _OnClose has already run, so no result panel opens.
            if (ts.direction == AnimationOrTween.Direction.Reverse)
            {
                if (RouletteLogic.playRewardDatas == null)
                    return;

                if (RouletteLogic.isPlayYuanBaoAni() == true)
                {
                    UIPanelManagerGlobal.GetInstance().yuanBaoEffect.Play();
                }
                // The result panel opens 1.2 seconds later, leaving time for the optional effect.
                Invoke("ShowResultPanel", 1.2f);
            }
            else
            {
                // After the forward scale, the same tween plays back over 0.8 seconds after a 0.05
                // second delay and calls this method again.
                ts.eventReceiver = this.gameObject;
                ts.callWhenFinished = "TweenFinished";
                ts.duration = 0.8f;
                ts.delay = 0.05f;
                ts.PlayReverse();
            }
        }
    }

    /// <summary>
    /// 显示转盘结果界面
    /// </summary>
    private void ShowResultPanel()
    {
        // Passes the rewards, the roulette source, the score gain and SureCallBack as the close
        // callback. The list is cleared afterwards so the same result is not shown twice.
        object[] param = new object[6];
        param[0] = RouletteLogic.playRewardDatas;
        param[1] = 0;
        param[2] = TreasureRewardPanel.ERwardFrom.ERwardFrom_ROULETTE;
        param[3] = curOp;
        param[4] = this.gameObject;
        param[5] = "SureCallBack";
        UIPanelManagerMainCity.GetInstance().OpenPanel("TreasureRewardPanel",param);
        RouletteLogic.playRewardDatas = null;
    }

    /// <summary>
    /// 领取结果以后
    /// </summary>
    private void SureCallBack()
    {
        // Returns the screen to idle: lights blink again, the buttons accept clicks and the close
        // button works.
        destBlueBg.SetActive(false);
        PlayState = 0;
        _CloseBtn.GetComponent<BoxCollider>().enabled = true;
    }
    #endregion

    #region 一次免费是否还在冷却中
    private void OneTimeBtnState(int time)
    {
        // A positive remaining time means the free spin is cooling down, so the cost and a
        // countdown ending in OneTimeOver replace the free label.
        isOneTimeFree = time > 0 ? false : true;
        oneTimeFree.gameObject.SetActive(isOneTimeFree);
        oneTimeMoney.gameObject.SetActive(!isOneTimeFree);
        oneTimeCountTimer.gameObject.SetActive(!isOneTimeFree);
        if(!isOneTimeFree)
            oneTimeCountTimer.StartCountDown(time, gameObject, "OneTimeOver");
    }

    /// <summary>
    /// 冷却之后回调
    /// </summary>
    private void OneTimeOver()
    {
        isOneTimeFree = true;

        oneTimeFree.gameObject.SetActive(true);
        oneTimeMoney.gameObject.SetActive(false);
        oneTimeCountTimer.gameObject.SetActive(false);
    }
    #endregion

    private void TimeOver()
    { 
    }

    #region  显示轮盘上奖励
    private void ShowRotateDatas(int totolCount)
    {
        int maxCount = 0;
        // rewardIcons is indexed in step with the reward list, so it needs at least as many icons
        // as the list has entries.
        for(int i = 0, length = RouletteLogic.roulettleDatas.Count; i < length; i ++)
        {
            RewardItemData data = RouletteLogic.roulettleDatas[i];
            rewardIcons[i].SetInfo(data.rewardId, data.rewardKind, data.rewardCount);

            // Kind 2 counts are shown as percentages divided by 100, so 250 becomes 2.5%. The
            // largest such count feeds the maximum label.
            if (data.rewardKind == 2)
            {
                if (data.rewardCount > maxCount)
                    maxCount = data.rewardCount;

                rewardIcons[i].lblNumber.text = string.Format("{0}%", data.rewardCount / 100f);
            }

            AwardCtrl ac = rewardIcons[i].gameObject.GetComponent<AwardCtrl>();
            if (ac != null && ac.ImportantEffect != null)
            {
                // Entries flagged 1 play the highlight effect with its first child at 0.67 scale;
                // all others stop the effect.
                if (1 == data.flicker)
                {
                    ac.ImportantEffect.Play();
                    ac.ImportantEffect.transform.GetChild(0).transform.localScale = 
                        new Vector3(0.67f, 0.67f, 0.67f);
                }
                else
                {
                    ac.ImportantEffect.Stop(false);
                }
            }
        }
        // With no kind 2 entry, the maximum shown is 0.
        lblMaxGet.text = string.Format(StormLocalization.Get("Roulette_Total_Max"), maxCount / 100f);
    }
    #endregion

    #region 转动转动转动

    /// <summary>
    /// 转以前状态处理
    /// </summary>
    private void PlayRotation()
    {
        // Set before the pause check so the spin, exchange and help buttons are blocked while a
        // spin is pending.
        PlayState = -2;

        // If a spin is already running, nothing else happens here.
        if (isPause)
        {
            RewardItemData data = null;
            // The last reward in the reply decides where the wheel stops, so a ten-spin reply
            // lands on its final reward.
            if(RouletteLogic.playRewardDatas != null && RouletteLogic.playRewardDatas.Count > 0 )
            {
                desIndex = 0;
                data = RouletteLogic.playRewardDatas[RouletteLogic.playRewardDatas.Count - 1];
            }
            // With no rewards the spin is abandoned, and the idle state and close button are
            // restored.
            if (data  == null)
            {
                isPause = true;
                desIndex = -1;
                PlayState = 0;
                _CloseBtn.GetComponent<BoxCollider>().enabled = true;
                return;
            }
            // RouletteLogic.GetIndex picks the target slot from the reward and the pool amount
            // currently shown in lblLeftReward.
            desIndex = RouletteLogic.GetIndex(data, int.Parse(lblLeftReward.text.Trim()));
            isPause = false;

            //初始化转盘
            foreach (UIIconCtrl icon in rewardIcons)
            {
                // Highlight effects are hidden during the spin, and each icon is turned by -36
                // degrees per target index, so index 3 gives -108.
                icon.GetComponent<AwardCtrl>().ImportantEffect.gameObject.SetActive(false);
                icon.transform.localEulerAngles = new Vector3(0, 0, -desIndex * 36);
            }

            // The background fades out over about 0.4 seconds while the spinning layer replaces
            // the blue background.
            StartCoroutine(HideOrShow(false));
            tureRotateParent.gameObject.SetActive(true);
            destBlueBg.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 开始转动
    /// </summary>
    private void RotateReward()
    {
        // Phases run by elapsed time. Up to 1 s both layers turn 10 degrees a frame. From 1 to 2 s
        // only the inner layer turns. From 2 to 3 s the inner layer eases to rest while the
        // background fades in. After 3 s the result phase begins.
        mTime += Time.deltaTime;

        if (mTime <= 3)
        {
            //转动光效和背景
            if (mTime <= 1)
            {
                //转动整个转盘
                tureRotateParent.Rotate(Vector3.forward, -1 * TIME_STEP);
                rouletteBg.Rotate(Vector3.forward, -1 * TIME_STEP);
            }
            else if (mTime <= 2)
            {
                //只转动转盘
                tureRotateParent.Rotate(Vector3.forward, -1 * TIME_STEP);

                // Snaps the background to 36 degrees per target index, so index 3 gives 108.
                rouletteBg.transform.localRotation = Quaternion.Euler(0, 0, desIndex * 36);
            }
            else
            {
                // Captures the easing target once per spin as the current z angle minus 72; for
                // example, 200 becomes 128.
                if (!isInitVirtual)
                {
                    StartCoroutine(HideOrShow(true));

                    Quaternion angle = tureRotateParent.transform.localRotation;
                    isInitVirtual = true;
                    virtualRotateValue = angle.eulerAngles.z - 72;
                }

                Quaternion angle2 = tureRotateParent.transform.localRotation;
                // Using Time.deltaTime as the lerp factor closes a small share of the remaining
                // angle each frame, so the wheel slows as it nears the target.
                tureRotateParent.transform.localRotation = Quaternion.Lerp(
                    angle2,
                    Quaternion.Euler(0, 0, virtualRotateValue),
                    Time.deltaTime);
            }
        }
        else
        {
            // Resetting the flag lets the next spin capture a new easing target.
            isInitVirtual = false;

            // PlayState -1 lights every lamp for the 0.2 seconds before the stop.
            PlayState = -1;
            // At 3.2 s the spin ends: isPause stops Update from calling this method, mTime is
            // reset for the next spin, and the result sequence starts.
            if (mTime >= 3.2f)
            {
                isPause = true;
                float endAngle = rouletteBg.transform.localEulerAngles.z;
                // Moves the background angle one more degree away from zero before the effects
                // come back.
                if (endAngle < 0)
                    endAngle--;
                else if (endAngle > 0)
                    endAngle += 1f;
                rouletteBg.transform.localEulerAngles = new Vector3(0, 0, endAngle);

                //恢复奖励光效
                foreach (UIIconCtrl icon in rewardIcons)
                {
                    icon.GetComponent<AwardCtrl>().ImportantEffect.gameObject.SetActive(true);
                }
                
                mTime = 0;

                //弹提示框显示抽中东西
                ShowPlayTurnTableResult();
            }
        }
    }

    private bool isInitVirtual = false;
    private float virtualRotateValue = 0;
    /// <summary>
    /// Fades the sprite on rouletteBg in steps 0.02 seconds apart. Showing adds 0.02 alpha fifty
    /// times, about 1 second; hiding removes 0.05 twenty times, about 0.4 seconds. Either way the
    /// total change is 1.
    /// </summary>
    private IEnumerator HideOrShow(bool isShow)
    {
        if (isShow)
        {
            for (int i = 0; i < 50; i++)
            {
                yield return new WaitForSeconds(0.02f);
                rouletteBg.GetComponent<UISprite>().alpha += 0.02f;
            }
        }
        else
        {
            for (int i = 0; i < 20; i++)
            {
                yield return new WaitForSeconds(0.02f);
                rouletteBg.GetComponent<UISprite>().alpha -= 0.05f;
            }
        }
    }
    #endregion

    #region 灯光闪烁
    private void ShowLight(int index)
    {
        // -1 lights every lamp and -2 darkens every lamp; 0 lights the even indexes, and any other
        // value lights the odd ones.
        if (index == -1 || index == -2)
        {
            for (int i = 0, length = sprLights.Length; i < length; i++)
            {
                sprLights[i].alpha = index == -1 ? 1 : 0;
            }
        }
        else
        {
            for (int i = 0, length = sprLights.Length; i < length; i++)
            {
                if (index == 0)
                {
                    if (i % 2 == 0)
                        sprLights[i].alpha = 1;
                    else
                        sprLights[i].alpha = 0;
                }
                else
                {
                    if (i % 2 == 0)
                        sprLights[i].alpha = 0;
                    else
                        sprLights[i].alpha = 1;
                }
            }
        }
    }
    #endregion

    #region 按钮处理消息
    /// <summary>
    /// 单次转盘
    /// </summary>
    public void ClickOneTime()
    {
        // Clicks are ignored while PlayState is negative, that is during a spin or its result.
        if (PlayState < 0)
            return;

        // 免费
        if (isOneTimeFree == true)
        {
            // A free spin is requested without checking diamonds.
            TurntableCGMessage.CG_Play_TurnTable(1, true);
        }
        else
        {
            // 钻不够，则弹出界面
            if (oneTimePaste > ShopUtil.GetCostOwnNum(EItemType.Diamond))
                UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, EItemType.Diamond);
            // 足够就转盘
            else
                TurntableCGMessage.CG_Play_TurnTable(1, true);
        }
        
    }
    /// <summary>
    /// 十次转盘
    /// </summary>
    public void ClickTenTimes()
    {
        if (PlayState < 0)
            return;

        // There is no free ten-spin. If the cost exceeds owned diamonds, the diamond source panel
        // opens instead of sending a request.
        if (tenTimePaste > ShopUtil.GetCostOwnNum(EItemType.Diamond))
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, EItemType.Diamond);
        else
            TurntableCGMessage.CG_Play_TurnTable(10, true);
    }

    /// <summary>
    /// 兑换
    /// </summary>
    public void ClickExchangeShop()
    {
        if (PlayState < 0)
            return;

        // The flag makes _OnResume refresh the essence once the shop closes.
        UIPanelManagerMainCity.GetInstance().OpenPanel("RouletteShop", 12);
        isGoBackFromShop = true;
    }

    /// <summary>
    /// 个人日志
    /// </summary>
    public void ClickPersonLog()
    {
        // Only switches the visible log; the grid is rebuilt from the logs already stored.
        ShowLogs(true, false);
    }

    /// <summary>
    /// 全服日志
    /// </summary>
    public void ClickAllLog()
    {
        ShowLogs(false, false);
    }

    /// <summary>
    /// 点击帮助
    /// </summary>
    public void ClickBtnHelp()
    {
        if (PlayState < 0)
            return;

        UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", StormLocalization.Get("Roulette_help"));
    }
    #endregion
    /// <summary>
    /// Shows one of the two grids, rebuilds it from the matching RouletteLogic log list, then swaps
    /// the tab highlight.
    /// </summary>
    private void ShowLogs(bool isPerson, bool needClear = true)
    {
        logGrid.gameObject.SetActive(isPerson);
        logGrid1.gameObject.SetActive(!isPerson);
        if (isPerson)
        {
            logGrid.ClearObjList();

            logGrid.SetInfoList<TurnTableRewardData>(RouletteLogic.personAwardLogs, logItem, true, true);
        }
        else
        {
            logGrid1.ClearObjList();

            logGrid1.SetInfoList<TurnTableRewardData>(RouletteLogic.allAwardLogs, logItem1, true, true);
        }

        LogBtnState(isPerson);
    }

    private void LogBtnState(bool isShowPerson)
    {
        // Showing the personal log lights highlight 2; the server log lights highlight 1.
        btnTipsHight1.gameObject.SetActive(!isShowPerson);
        btnTipsHight2.gameObject.SetActive(isShowPerson);
    }
    
}
