/*
 * Main panel of the Warhighest PVE mode, showing the player's role info, rank and total score,
 * plus the current level's name, score and opening-day tip. On open it requests three data types
 * from DynamicDataCenter. Each request has a callback that reads its result from
 * WarhighestDataCenter or RoleDataCenter rather than from its arguments. Closing removes the same
 * three callbacks, so each request must stay paired with its removal. Closing by button first
 * returns to the city.
 */
using UnityEngine;

public class WarhighestPveUIpanel : UIPanelCtrlBase
{
    public const string OPENTIPS_WHATDAY = "WARHIGHEST_OPENTIPS_WHATDAY";

    //初始化
    public WarhighestPveRoleInfoCtrl roleInfoCtrl;   //角色信息

    public UILabel levelNameLabel;      //关卡名称
    public UILabel levelOpenTipsLabel;  //每日开放说明
    public UILabel curLevelScore;       //关卡分数
    public UILabel totalScore;          //总分数

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.WarHighestMyScore, SetTotalScore, true);   //总分数

        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, SetMyRoleInfo, true);  //我自己的信息
        DynamicDataCenter.RequestData(EmDataType.WarHighestMyRank, SetMyRank, true);    //我的排名
    }

    void SetTotalScore(params object[] paras)
    {
        totalScore.text = WarhighestDataCenter.totalScore.ToString();
    }

    void SetMyRoleInfo(params object[] paras)
    {
        RoleInfoBean bean = RoleDataCenter.roleInfoData.roleInfoBean;
        roleInfoCtrl.SetInfo(bean.name, bean.lv.ToString(), bean.vipLv, bean.image);
    }

    void SetMyRank(params object[] paras)
    {
        roleInfoCtrl.SetRank(WarhighestDataCenter.rank);
    }

    /// <summary>
    /// 设置当前关卡信息
    /// </summary>
    /// <param name="curLevelID">当前关卡ID</param>
    public void SetCurLevelInfo(int curLevelID)
    {
        // Nothing is shown when the level has no data; a missing template only skips the name, and
        // an error is logged.
        WarhighestBean bean = WarhighestDataCenter.GetWarhighestLevelDataByLevelID(curLevelID);
        if (bean != null)
        {
            WarhighestTemplateVO warhighestTemplate = WarhighestTemplateVODataCenter.GetTemplateVO(curLevelID, true);
            if (warhighestTemplate != null)
            {
                levelNameLabel.text = StormLocalization.Get(warhighestTemplate.levelName);
            }
            else
            {
                Debug.LogError("通天副本当前ID不存在 " + curLevelID);
            }

            curLevelScore.text = bean.levelScore.ToString();
            // The localized format string is filled with MUtils.GetUPPERNum of the level id.
            levelOpenTipsLabel.text = string.Format(StormLocalization.Get(OPENTIPS_WHATDAY), MUtils.GetUPPERNum(bean.levelId));
        }
    }

    public override void ClearLogicRef()
    {
        base.ClearLogicRef();
    }

    public override void CloseClick()
    {
        // Returns to the city before the base close runs.
        LevelManagerWarhighest.instance.BackToCity();
        base.CloseClick();
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.WarHighestMyScore, SetTotalScore);

        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, SetMyRoleInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.WarHighestMyRank, SetMyRank); 
        base._OnClose();
    }

    protected override void _OnPause()
    {
        base._OnPause();
    }

    protected override void _OnResume()
    {
        base._OnResume();
        if (EnhanceShow.instance != null && !EnhanceShow.instance.gameObject.activeSelf)
        {
            EnhanceShow.instance.gameObject.SetActive(false);
        }
    }

    public void OnBtnViewRankPanelClicked()
    {
        UIPanelManagerWarhighest.GetInstance().OpenPanel("WarHighestRankingPanel");
    }

    public void OnHelpClick()
    {
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", StormLocalization.Get("WarhighestPveUIpanel_help"));
    }
}
