/*
 * Runs the ballot-drawing screen. OpenPanel shows the QianTong model and the maximum reward, then
 * requests player data; the callback UpdateBtnChouQianTimes sizes the draw button from the draws
 * left and the VIP level. A click, or the Shake component's message, sends a ballot request for
 * chouQianTimes draws. SetBallotRecords later stores the returned records and shows them, sorted
 * into the record grid, once the shake clip has had time to play. OnClose undoes OpenPanel: it
 * removes the data callback, unlocks orientation and releases the model, and it nulls aniQianTong
 * so the next OpenPanel builds a fresh one.
 */
using System.Collections.Generic;
using UnityEngine;

public class ImpressBallotPanel : MonoBehaviour
{
    public UIWidget layerCompareImg;
    public UILabel lblDrawBtnTimes;
    public UILabel lblDraw5TimesNotice;
    public UIParticleEffect qiantongEffect;
    public BoxCollider btnCQ;
    public GameObject modelPrefab;
    [HideInInspector]
    public Animation aniQianTong;
    public UILabel lblMaxReward;
    public UILabel lblTodayCanChouQianTimes;
    public UISuperGrid gridCQRecords;
    public GameObject prefabCQRecord;
    public ImpressBallotTodayRankPanel ObjCQList;
    public ImpressBallotResultPanel ballotResultPanel;
    /// <summary>
    /// Draws left today. Only ShowLeftCanChouQianTimes sets it, and every decision about the button
    /// count reads it.
    /// </summary>
    private int todayCanChouQianTimes;
    /// <summary>
    /// Draws sent per click, worked out from todayCanChouQianTimes and the VIP level in
    /// UpdateBtnChouQianTimes.
    /// </summary>
    private int chouQianTimes;
    /// <summary>
    /// Holds the records between SetBallotRecords and the delayed ShowBallotRecords call.
    /// </summary>
    private List<BallotBean> ballotecords;
    [HideInInspector]
    public bool isBallotResultPanelOpen;
    [HideInInspector]
    public bool isBallotRankPanelOpen;
    ImpressRankListHideEffect rankEffect;

    void Start()
    {
        // The message string must match the method name OnBallotClicked for the Shake component to
        // reach it.
        GetComponent<Shake>().SetHandlerAndMsg(gameObject, "OnBallotClicked");
        rankEffect = gameObject.GetComponentInChildren<ImpressRankListHideEffect>();
    }

    void Awake()
    {
        Init();
    }

    void Init()
    {
        UIParticleEffect[] objs = GetComponentsInChildren<UIParticleEffect>();
        foreach (UIParticleEffect obj in objs)
        {
            // Matches on GameObject name. Each match gets the layer widget, and if several
            // children share the name, the last one found is kept.
            if (obj.name == "UI_qiantong")
            {
                qiantongEffect = obj;
                qiantongEffect.SetLayerWidget(layerCompareImg);
            }
        }
    }

    public void OpenPanel()
    {
        Main.LockScreenOrientation(true);
        // The model is created only once per open cycle. OnClose nulls aniQianTong, so the next
        // open creates it again.
        if (aniQianTong == null)
        {
            GameObject obj = DisplayModelManager.ShowQianTong();
            if (obj != null)
            {
                aniQianTong = obj.GetComponentInChildren<Animation>();
            }
        }
        if (aniQianTong != null)
        {
            aniQianTong.Play(QianTongAniType.DaiJi01.ToString());
        }

        if (qiantongEffect != null)
        {
            qiantongEffect.Play();
        }

        ImpressCGMessage.CG_Show_Ballot(true);
        ImpressCGMessage.CG_Show_Ranks(true);
        ballotResultPanel.gameObject.SetActive(false);
        isBallotResultPanelOpen = false;
        isBallotResultPanelOpen = false;

        //初始化最大抽签奖励
        LuckDrawTemplateVO vo = LuckDrawTemplateVODataCenter.GetTemplateVO(1);
        // awardNum is divided by 10000 in integer math, so 1,250,000 shows as 125 and any
        // remainder is dropped.
        if (vo != null)
        {
            lblMaxReward.text = string.Format(StormLocalization.Get("Impress_MaxReward_is{0}_Million"), vo.awardNum / 10000);
        }
        else
        {
            lblMaxReward.text = string.Empty;
        }

        ObjCQList.ShowBallotRankRewards();
        HideRankPanel();
        // The callback recomputes the draw button once player info arrives. OnClose removes this
        // same delegate.
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, UpdateBtnChouQianTimes);
    }

    public void HideRankPanel()
    {
        if (rankEffect != null && !rankEffect.isHide)
        {
            rankEffect.OnBtnClicked();
        }
    }

    public void ShowLeftCanChouQianTimes(int number)
    {
        todayCanChouQianTimes = number;
        lblTodayCanChouQianTimes.text = todayCanChouQianTimes.ToString();
        UpdateBtnChouQianTimes();
    }

    /// <summary>
    /// Takes params object[] so it can serve as the DynamicDataCenter callback. Its arguments are
    /// ignored.
    /// </summary>
    public void UpdateBtnChouQianTimes(params object[] objs)
    {
        // Below the VIP level in impress5 only single draws are allowed, and the notice label
        // shows only while chouQianTimes is 1.
        if (RoleDataCenter.roleInfoData.roleInfoBean.vipLv < StaticDataCenter.GetConstVO().impress5)
        {
            if (todayCanChouQianTimes > 0)
            {
                chouQianTimes = 1;
            }
            else
            {
                chouQianTimes = 0;
            }
            lblDraw5TimesNotice.text = string.Format(StormLocalization.Get("Impress_Ballot5Times_VipLev"), StaticDataCenter.GetConstVO().impress5);
            lblDraw5TimesNotice.gameObject.SetActive(chouQianTimes == 1);
        }
        else
        {
            // At or above that level the count is capped at five: 8 left gives 5, 3 left gives 3,
            // and 0 gives 0.
            if (todayCanChouQianTimes > 5)
            {
                chouQianTimes = 5;
            }
            else
            {
                chouQianTimes = todayCanChouQianTimes;
            }
            lblDraw5TimesNotice.gameObject.SetActive(false);
        }
        // With zero draws the button object is hidden entirely rather than disabled.
        if (chouQianTimes > 0)
        {
            btnCQ.gameObject.SetActive(true);
            lblDrawBtnTimes.text = string.Format(StormLocalization.Get("Impress_BallotTimesPerTime"), chouQianTimes);
        }
        else
        {
            btnCQ.gameObject.SetActive(false);
        }
    }

    public void PlayQianTongYaoDongAni()
    {
        if (aniQianTong != null)
        {
            aniQianTong.Play(QianTongAniType.YaoDong01.ToString());
        }
        // Goes back to the idle clip once the shake clip's length has passed.
        Invoke("PlayQianTongDaiJiAni", aniQianTong.GetClip(QianTongAniType.YaoDong01.ToString()).length);
        AudioMgr.PlaySound(200017);
    }

    public void PlayQianTongDaiJiAni()
    {
        if (aniQianTong != null)
        {
            aniQianTong.Play(QianTongAniType.DaiJi01.ToString());
        }
    }

    public void SetBallotRecords(List<BallotBean> Ballots, bool isDelayTime = true)
    {
        ballotecords = Ballots;
        if (isDelayTime)
        {
            // Delays the display by the shake clip's length so the records appear after the shake.
            // Without the model or the clip, they show with zero delay.
            if (aniQianTong != null && aniQianTong.GetClip(QianTongAniType.YaoDong01.ToString()) != null)
            {
                Invoke("ShowBallotRecords", aniQianTong.GetClip(QianTongAniType.YaoDong01.ToString()).length);
            }
            else
            {
                Invoke("ShowBallotRecords", 0);
            }
        }
        else
        {
            Invoke("ShowBallotRecords", 0);
        }
    }

    void ShowBallotRecords()
    {
        if (ballotecords == null)
            return;
        List<BallotBeanItemData> itemDatas = new List<BallotBeanItemData>();
        if (ballotecords != null)
        {
            foreach (var data in ballotecords)
            {
                BallotBeanItemData data1 = new BallotBeanItemData();
                data1.data = data;
                itemDatas.Add(data1);
            }
        }

        // Sorts the whole list, indices 0 to Count-1. An empty list gives the range 0 to -1.
        MUtils.QuickSort(itemDatas, 0, itemDatas.Count - 1);
        gridCQRecords.SetInfoList<BallotBeanItemData>(itemDatas, prefabCQRecord, false);
    }

    public void OnBallotClicked()
    {
        //不是当前界面,不能运行此函数
        if (ImpressPanel.instance.isUIActive == false)
            return;

        // Clicks and shake messages are both ignored while the rank or result panel is flagged
        // open.
        if (isBallotRankPanelOpen)
        {
            return;
        }

        if (isBallotResultPanelOpen)
        {
            return;
        }

        if (todayCanChouQianTimes > 0)
        {
            // btnCQ is a BoxCollider, so disabling it stops further taps on the button.
            btnCQ.enabled = false;
            ImpressCGMessage.CG_Ballot(chouQianTimes);
        }
        else
        {
            MUtils.ShowNotice(StormLocalization.Get("Impress_BallotTimes_NotEnough"));
        }
    }

    public void OnHelpClick()
    {
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", StormLocalization.Get("ImpressBallotHelp"));
    }

    public void OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, UpdateBtnChouQianTimes);
        Main.LockScreenOrientation(false);
        // Releases the model and drops the cached Animation so no stale reference carries over to
        // the next OpenPanel.
        DisplayModelManager.ReleaseQianTong();
        aniQianTong = null;
    }
}
