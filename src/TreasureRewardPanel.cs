/*
 * Shows a lottery or roulette result as a chain of animations. The opening parameters choose the
 * source and the reward list, and SetInfo resets the UI and starts the title. Each animation's
 * completion callback starts the next stage: title, optional count line, award grid, OK button,
 * and for treasure results with more than one entry the again button. Every stage reads resultMsg,
 * and treasureTmp or otherInfo supply the count line. Closing sends the stored message to the
 * caller and raises a beginner guide event.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 抽奖奖赏界面
/// </summary>
public class TreasureRewardPanel : UIPanelCtrlBase
{
    /// <summary>
    /// The OK button moves left when the again button shows beside it, and stays centred otherwise.
    /// </summary>
    public static Vector3 OKBtnPositionLeft = new Vector3( -129, -276, 0 );
    public static Vector3 OKBtnPositionCenter = new Vector3( 0, -276, 0 );
    public static Vector3 MoneyGetNumPosRight = new Vector3( 179, 100, 0 );
    public static Vector3 MoneyGetNumPosLeft = new Vector3( -90, 100, 0 );
    /// <summary>
    /// 显示奖赏物品列表的网格控件
    /// </summary>
    public AwardGridCtrl awardCtrl;
    /// <summary>
    /// 钻石数量
    /// </summary>
    public UILabel lblMoneyGetNum;
    /// <summary>
    /// 获得的数量名字
    /// </summary>
    public UILabel lblGetNumTips;

    /// <summary>
    /// 图标
    /// </summary>
    public UIImageCtrl sprIcon;
    /// <summary>
    /// 标题动画
    /// </summary>
    public FbJieSuanWinTitleAnimation titleAnimation;
    /// <summary>
    /// 钻石数量动画
    /// </summary>
    public FbJieSuanWinTitleAnimation getMoneyNumAnimation;
    /// <summary>
    /// 奖励物品表动画
    /// </summary>
    public FbJieSuanWinAwardGridAnimation awardGridAnimation;
    /// <summary>
    /// OK按钮动画
    /// </summary>
    public FbJieSuanWinBtnAnimation okBtnAnimation;
    /// <summary>
    /// 再来一次按钮的动画
    /// </summary>
    public FbJieSuanWinBtnAnimation againBtnAnimation;
    /// <summary>
    /// 当前结果
    /// </summary>
    private List<LotteryRewardInfo> resultMsg;
    private List<RewardData> commonResultMsg;
    /// <summary>
    /// 当前模板
    /// </summary>
    private LotteryTemplateVO treasureTmp;
    /// <summary>
    /// This is the fourth opening parameter. For roulette, its ToString becomes the count text.
    /// </summary>
    private object otherInfo;
    public bool test = false;
    /// <summary>
    /// 关闭时发送消息
    /// </summary>
    private GameObject closeMsgReceiver;
    private string closeMsgHandleFunc;

    private ERwardFrom curFrom;

    public enum ERwardFrom
    {
        ERwardFrom_TREASURE,
        ERwardFrom_ROULETTE
    }


    void Update()
    {
        // Setting test runs SetInfo once more with the current result and template, then clears
        // the flag. treasureTmp must already be set.
        if (test)
        {            
            SetInfo(resultMsg, treasureTmp.ID);
            test = false;
        }
    }
    /// <summary>
    /// 重置UI位置和状态信息
    /// </summary>
    private void InitUI()
    {
        titleAnimation.gameObject.SetActive(false);
        awardGridAnimation.gameObject.SetActive(false);
        okBtnAnimation.gameObject.SetActive(false);
        againBtnAnimation.gameObject.SetActive(false);
        lblMoneyGetNum.gameObject.SetActive(false);
    }

    protected override void _OnOpen(params object[] obj)
    {
        if (obj == null || obj.Length == 0)
        {
            Debug.LogError("TreasureRewardPanel: no open parameters");
            return;
        }
        // Two parameters mean (reward list, lottery id) from treasure. Four or more add the source
        // as an int and otherInfo, and six or more add the close receiver and method name. One or
        // three parameters do nothing.
        if (obj.Length == 2)
        {
            curFrom = ERwardFrom.ERwardFrom_TREASURE;
            SetInfo((List<LotteryRewardInfo>)obj[0], (int)obj[1]);
        }
        else if (obj.Length >= 4)
        {
            // The source arrives as an int: 0 is treasure and 1 is roulette.
            curFrom = (ERwardFrom)(int)obj[2];

            otherInfo = obj[3];
            if (curFrom == ERwardFrom.ERwardFrom_TREASURE)
            {
                SetInfo((List<LotteryRewardInfo>)obj[0], (int)obj[1]);
            }
            else if (curFrom == ERwardFrom.ERwardFrom_ROULETTE)
            {
                // Roulette rewards are copied into lottery entries, and flicker maps to isMessage.
                // The id 0 is never looked up, because curFrom is already roulette. A null list
                // skips SetInfo entirely.
                List<RewardItemData> _tempLst = (List<RewardItemData>)obj[0];
                if (null != _tempLst)
                {
                    List<LotteryRewardInfo> _dropLst = new List<LotteryRewardInfo>();
                    foreach (var item in _tempLst)
                    {
                        LotteryRewardInfo _info = new LotteryRewardInfo();
                        _info.itemId = item.rewardId;
                        _info.itemType = item.rewardKind;
                        _info.itemCount = item.rewardCount;
                        _info.isMessage = item.flicker;
                        _dropLst.Add(_info);
                    }
                    SetInfo(_dropLst, 0);
                }


            }
            if (obj.Length >= 6)
            {

                this.closeMsgReceiver = obj[4] as GameObject;
                this.closeMsgHandleFunc = (string)obj[5];
            }
            else
            {
                this.closeMsgReceiver = null;
                this.closeMsgHandleFunc = null;
            }
        }
    }

    protected override void _OnClose()
    {
        if (closeMsgReceiver != null)
        {
            // A receiver is stored only when the panel opened with six or more parameters.
            closeMsgReceiver.SendMessage(closeMsgHandleFunc, SendMessageOptions.DontRequireReceiver);
        }
        //引导事件
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.ClosePanelViaClickScreenBlank, 0);

    }
    /// <summary>
    /// 设置抽奖结果信息
    /// </summary>
    /// <param name="rewardinfo"></param>
    /// <param name="lotteryId"></param>
    public void SetInfo(List<LotteryRewardInfo> rewardinfo, int lotteryId)
    {
        InitUI();
        resultMsg = rewardinfo;
        if (curFrom == ERwardFrom.ERwardFrom_TREASURE)
        {
            // Only treasure results load a template; a roulette result keeps the previous
            // treasureTmp.
            treasureTmp = LotteryTemplateVODataCenter.GetTemplateVO(lotteryId, true);
        }
        ShowTitle();
    }

    /// <summary>
    /// 设置抽奖结果信息
    /// </summary>
    /// <param name="rewardInfo"></param>
    public void SetInfo(List<RewardData> rewardInfo)
    {
        InitUI();
        // The later stages read resultMsg, so the list goes there as lottery reward entries.
        commonResultMsg = rewardInfo;
        resultMsg = rewardInfo.Select(r => new LotteryRewardInfo { itemType = r.rewardKind, itemId = r.rewardId, itemCount = r.rewardCount }).ToList();
        ShowTitle();
    }

    /// <summary>
    /// 显示标题动画
    /// </summary>
    public void ShowTitle()
    {
        titleAnimation.gameObject.SetActive(true);
        // The title's completion callback continues the chain.
        titleAnimation.Play(SetGetMoneyNumInfo);
    }
    /// <summary>
    /// 设置钻石数量信息
    /// </summary>
    public void SetGetMoneyNumInfo()
    {
        if (curFrom == ERwardFrom.ERwardFrom_TREASURE)
        {
            if (treasureTmp != null)
            {
                // Only treasureType 3 shows the count line. It fills the localized "X{0}" format
                // with the number of results, so ten entries give 10. Other types go straight to
                // the grid.
                lblMoneyGetNum.gameObject.SetActive(treasureTmp.treasureType == 3);
                if (treasureTmp.treasureType == 3)
                {
                    lblMoneyGetNum.text = string.Format(StormLocalization.Get("X{0}"), resultMsg.Count);
                    lblGetNumTips.text = StormLocalization.Get("TreasureReward_GetMoney");
                    CommonItemInfoBundle commonItemInfoVO = MaterialOriginPanel.GetCommonItemInfo(19, 19, false);
                    if (commonItemInfoVO != null)
                    {
                        sprIcon.SetImage( commonItemInfoVO.iconID );
                    }
                    this.ShowGetMoneyNum();
                }
                else
                {
                    lblMoneyGetNum.text = string.Empty;
                    this.ShowAwardGrid();
                }
            }
            else
            {
                this.ShowAwardGrid();
            }
        }
        else
        {
            // Roulette always shows the count line, built from otherInfo: 150 gives "X150".
            // Roulette_Score_Des is formatted with an empty argument.
            lblMoneyGetNum.gameObject.SetActive(true);
            CommonItemInfoBundle commonItemInfoVO = MaterialOriginPanel.GetCommonItemInfo(27, 27, false);
            if (commonItemInfoVO != null)
            {
                sprIcon.SetImage(commonItemInfoVO.iconID);
            }
            lblMoneyGetNum.text = "X" + otherInfo.ToString();

            lblGetNumTips.text = string.Format(StormLocalization.Get("Roulette_Score_Des"), string.Empty);

            this.ShowGetMoneyNum();

        }
    }
    /// <summary>
    /// 显示钻石数量动画
    /// </summary>
    public void ShowGetMoneyNum()
    {
        getMoneyNumAnimation.gameObject.SetActive(true);
        getMoneyNumAnimation.Play(ShowAwardGrid);
    }
    /// <summary>
    /// 显示物品列表
    /// </summary>
    public void ShowAwardGrid()
    {
        awardGridAnimation.gameObject.SetActive(true);
        // The grid is filled before its animation plays, and the OK button follows when it ends.
        awardCtrl.ShowAwards(resultMsg);
        awardGridAnimation.Play(ShowOKBtn);
    }
    /// <summary>
    /// 显示OK按钮动画
    /// </summary>
    public void ShowOKBtn()
    {
        bool showAgainBtnFlag = false;
        if (curFrom == ERwardFrom.ERwardFrom_TREASURE)
        {
            // A treasure result with several entries, such as a ten-times draw with 10 items,
            // moves OK to the left and adds the again button. A single item keeps OK centred.
            if (resultMsg.Count > 1)
            {
                okBtnAnimation.transform.localPosition = OKBtnPositionLeft;
                showAgainBtnFlag = true;
            }
            else
            {
                okBtnAnimation.transform.localPosition = OKBtnPositionCenter;
                showAgainBtnFlag = false;
            }
        }
        else
        {
            // Roulette leaves the flag false, so the again button never appears.
            okBtnAnimation.transform.localPosition = OKBtnPositionCenter;
        }
        okBtnAnimation.gameObject.SetActive(true);
        okBtnAnimation.Play(true, null);
        if (showAgainBtnFlag) ShowAgainBtn();
    }
    /// <summary>
    /// 显示再来一次按钮动画
    /// </summary>
    public void ShowAgainBtn()
    {
        // The count check repeats here, so a direct call with one result hides the button.
        againBtnAnimation.gameObject.SetActive(resultMsg.Count > 1);
        againBtnAnimation.Play(resultMsg.Count > 1, null);
    }

    private void OnClick()
    {
        CloseClick();
    }

    public void OnJumpAnimation()
    {

    }



    /// <summary>
    /// 再次宝藏当前
    /// </summary>
    public void OnBtnTreasureAgainClick()
    {
        if (TreasureUIpanel.Instance != null)
        {
            // Again always requests a ten-times draw, then closes this panel.
            TreasureUIpanel.Instance.TreasureTenTimes();
        }
        CloseClick();
    }
}
