/*
 * Shows a chosen Warhighest level. On open it looks the level up by cached index, fills the score
 * labels, records it as the entered level, requests its waves and registers UpdateLevelData for
 * the wave list data. When the data arrives, the name, wave grid, hero grid and game-mode tip are
 * filled. Closing removes that callback and turns the EnhanceShow bar back on, and CloseClick
 * resets the entered level ID to 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class WarhighestChooseUIPanel : UIPanelCtrlBase
{
    [SerializeField]
    public UILabel levelNameLabel;//战役名称

    [SerializeField]
    public UILabel levelGameModeTips;

    [SerializeField]
    public UISuperGrid wavelist;//波数列表

    [SerializeField]
    public UISuperGrid herogrid;//英雄列表


    [Tooltip("波数Item预设")]
    public GameObject waveItemPrefab=null;

    [Tooltip("全部英雄预设")]
    public GameObject heroIconPrefab = null;
   
    [SerializeField]
    public UILabel curLevelScore;//当前战役积分

    [SerializeField]
    public UILabel totalScore;//战役 总积分

    private const string Language_GameMode = "warhighest_gamemode_";
    private WarhighestBean myData;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        //体力条套动画时 体力值也旋转了 关闭此体力条
        EnhanceShow.instance.gameObject.SetActive(false);

        if (obj.Length > 0)
        {
            // Without an argument nothing is loaded and the labels keep their old values.
            int index = (int)obj[0];//客户端缓存数据中的下标索引

            myData = WarhighestDataCenter.GetWarhighestLevelDataByIndex(index);
            if (null != myData)
            {
                curLevelScore.text = myData.levelScore.ToString();
                totalScore.text = WarhighestDataCenter.totalScore.ToString();

                // The entered level ID is set before the request. UIPostedPanel.InitWarHighestPost
                // later reads it for the battle title.
                WarhighestDataCenter.curEnterLevelID = myData.levelId;
                WarhighestCGMessage.CG_WarHighest_Wave(myData.levelId, true);
                DynamicDataCenter.RequestData(EmDataType.WarHighestWaveDataList, new DynamicDataCenter.DataReceiveDelegate(UpdateLevelData), true);
            }
        }
    }

    public void UpdateLevelData(params object[] obj)
    {
        // Data that arrives with no level loaded is ignored.
        if(myData!=null)
        {
            SetLevelData(myData);
        }
    }

    public void SetLevelData(WarhighestBean leveldata)
    {
        WarhighestTemplateVO leagueConfig= WarhighestTemplateVODataCenter.GetTemplateVO(leveldata.levelId,true);
        if (leagueConfig != null)
        {
            levelNameLabel.text = StormLocalization.Get(leagueConfig.levelName);//名称由配置表得到
        }
        else
        {
            Debug.LogError("通天副本当前ID不存在 " + leveldata.levelId);
        }

        SetWaveList(leveldata);//波数列表  从总数据中拿


        RefreshHeroList(leveldata);//英雄列表
       
        // The tip key is the prefix plus the mode. Example: gameMode 2 gives
        // "warhighest_gamemode_2".
        levelGameModeTips.text = StormLocalization.Get(Language_GameMode + leveldata.gameMode);
    }


    /// <summary>
    /// 设置 波数列表
    /// </summary>
    private void SetWaveList(WarhighestBean leveldata)
    {
        // The waves come from the data center for this level ID.
        List<WarhighestWaveBean> lst = WarhighestDataCenter.GetCurLevelWaveInfo(leveldata.levelId);
        if (lst != null && lst.Count >= 0)
        {
            wavelist.SetInfoList<WarhighestWaveBean>(lst, waveItemPrefab, false, true);
        }
    }

    /// <summary>
    /// 设置 英雄列表
    /// </summary>
    private void RefreshHeroList(WarhighestBean leveldata)
    {
        List<HeroAttributeBean> lst = WarhighestDataCenter.GetHerolist(leveldata.levelId);
        // The hero grid is left unchanged when the list is null or empty. Clicks reach
        // OnHeroIconClick by name.
        if (lst != null && lst.Count > 0)
        {
            herogrid.SetInfoList<HeroAttributeBean>(lst, heroIconPrefab, false, true);
            herogrid.SetCallBackFunction(this.gameObject, "OnHeroIconClick", true);
        }
    }

    private static int ComparerWaveBean(WarhighestWaveBean a, WarhighestWaveBean b)
    {
        // Orders waves by waveIndex, ascending.
        return a.waveIndex.CompareTo(b.waveIndex);
    }

    private void OnHeroIconClick()
    {
    }


    /// <summary>
    /// 查看排名按钮响应
    /// </summary>
    public void OnBtnViewRankPanelClicked()
    {
        UIPanelManagerWarhighest.GetInstance().OpenPanel("WarHighestRankingPanel");
    }

    protected override void _OnClose()
    {
        // A new delegate for the same method on this instance compares equal to the registered
        // one, so the removal matches it.
        DynamicDataCenter.RemoveCallBack(EmDataType.WarHighestWaveDataList, new DynamicDataCenter.DataReceiveDelegate(UpdateLevelData));
        base._OnClose();
        //体力套动画 体力条关闭后又打开了
        if (EnhanceShow.instance != null)
        {
            EnhanceShow.instance.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 重写关闭按钮实现 关闭时清楚通天副本ID
    /// </summary>
    public override void CloseClick()
    {
        WarhighestDataCenter.curEnterLevelID = 0;
        base.CloseClick();
    }
}
