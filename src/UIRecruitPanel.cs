/*
 * Drives the recruit screen: opening it sends the show-recruit message and requests player info,
 * slot items, recruit show, hero recruit and special hero recruit data, each with its own handler,
 * and closing it removes those same five handlers and releases display models. RecruitShow hands
 * each RecruitInfo to the subpanels for its recruit id. The money and item handlers push fresh
 * values into those subpanels. The two hero-recruit handlers do nothing while the result panel is
 * already showing. The flip methods hand pairs of subpanels to a flip animation.
 */
using UnityEngine;
/// <summary>
/// 招募界面顶层面板控制类
/// </summary>
public class UIRecruitPanel : UIPanelCtrlBase
{
    
	public UIRecruitUseItem useItemPanel;
	public UIRecruitUseDiamond useDiamondPanel;
    public UIRecruitUseItemOne useItemPanelOne;
    public UIRecruitUseItemTen useItemPanelTen;
    public UIRecruitUseDiamond useDiamondPanelOne;
    public UIRecruitUseDiamondTen useDiamondPanelTen;

    public static UIRecruitUse curUseRecruit;
    public UIRecruitFlipAnimation useItemAnimation;
    public UIRecruitFlipAnimation useDiamondAnimation;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();

        RecruitCGMessage.CG_Show_Recruit(true);
        // 招募界面打开的时候需要更请求数据对数据进行刷新
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, this.UpdateMoney);
        DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, this.UpdateItem);
        DynamicDataCenter.RequestData(EmDataType.RECRUIT_SHOW, this.RecruitShow);
        DynamicDataCenter.RequestData(EmDataType.RECRUIT_HERO, this.RecruitHero);
        DynamicDataCenter.RequestData(EmDataType.RECRUIT_SPECIALLY_HERO, this.RecruitSpeciallyHero);
    }
    protected override void _OnClose()
    {
        base._OnClose();

        // Each removal pairs with a RequestData in _OnOpen using the same handler, so a data type
        // added there needs a matching removal here.
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, this.UpdateMoney);
        DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, this.UpdateItem);
        DynamicDataCenter.RemoveCallBack(EmDataType.RECRUIT_SHOW, this.RecruitShow);
        DynamicDataCenter.RemoveCallBack(EmDataType.RECRUIT_HERO, this.RecruitHero);
        DynamicDataCenter.RemoveCallBack(EmDataType.RECRUIT_SPECIALLY_HERO, this.RecruitSpeciallyHero);

        // Releases whatever background and model RecruitShow may have put up for the guide stage.
        DisplayModelManager.Release();
    }

    public void UpdateMoney(params object[] paras)
    {
        // The diamond count is read from RoleDataCenter, not from paras, and only the single
        // diamond panel receives it.
        int curDiamond = RoleDataCenter.roleInfoData.roleResBean.diamond;
        useDiamondPanelOne.UpdateDiamond(curDiamond);
    }
    public void UpdateItem(params object[] paras)
    {
        // Both single-item panels are refreshed, since RecruitShow gives the single-item recruit
        // to both of them.
        useItemPanelOne.UpdateItem();
        useItemPanel.UpdateItem();
    }

    public void RecruitShow(params object[] paras)
    {
        // A callback with no payload is ignored.
        if (paras == null || paras.Length == 0)
        {
            return;
        }

        GC_Show_Recruit_Msg gcMsg = (GC_Show_Recruit_Msg)paras[0];
        // Dispatch by recruitId: the single item recruit goes to both useItemPanelOne and
        // useItemPanel, and the single diamond recruit goes to both useDiamondPanelOne and
        // useDiamondPanel. The ten-pull recruits go to their own ten panels. Ids that match none
        // of the four are skipped, and a repeated id overwrites what an earlier entry set.
        for (int i = 0; i < gcMsg.recruitList.Count; i++)
        {
            RecruitInfo recruitInfo = gcMsg.recruitList[i];

            if (recruitInfo.recruitId == (int)UIRecruitUserType.ERecruitSigle_Item)
            {
                useItemPanelOne.SetRecruitInfo(recruitInfo, this);
                useItemPanel.SetRecruitInfo(recruitInfo, this);
                
            }
            else if (recruitInfo.recruitId == (int)UIRecruitUserType.ERecruitTen_Item)
            {
                useItemPanelTen.SetRecruitInfo(recruitInfo, this);
            }
            else if (recruitInfo.recruitId == (int)UIRecruitUserType.ERecruitSigle_Diamond)
            {
                useDiamondPanelOne.SetRecruitInfo(recruitInfo, this);
                useDiamondPanel.SetRecruitInfo(recruitInfo, this);
            }
            else if (recruitInfo.recruitId == (int)UIRecruitUserType.ERecruitTen_Diamond)
            {
                useDiamondPanelTen.SetRecruitInfo(recruitInfo, this);
            }
        }

        // 新手引导阶段重置CG立绘
        if (gcMsg.pubGeneralCount == 0 && gcMsg.pubSpecialCount == 0)
        {
            // The box id comes from recruit cycle template 1. Every BoxTemplateVO with that box id
            // shows background 3 and its hero's model in turn. If a hero template is missing, the
            // whole method returns and any later boxes are not scanned.
            RecruitycleTemplateVO recruitycleTmpl = RecruitycleTemplateVODataCenter.GetTemplateVO(1);
            if (recruitycleTmpl == null)
            {
                return;
            }
            int boxId = recruitycleTmpl.boxID;
            foreach (BoxTemplateVO cgTmpl in BoxTemplateVODataCenter.instance.array)
            {
                if (cgTmpl.boxID == boxId)
                {
                    HeroTemplateVO heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(cgTmpl.heroID);
                    if (heroTmpl == null)
                    {
                        return;
                    }
                    DisplayModelManager.ShowBackground(3);
                    DisplayModelManager.ShowModel(heroTmpl.model);


                }
            }
        }
    }

    public void RecruitHero(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            return;
        }

        // The show-recruit message is sent again whenever a recruit result arrives.
        RecruitCGMessage.CG_Show_Recruit(true);

        // If the result panel has been created and is active, this result is dropped rather than
        // reopening the panel.
        if (UIPanelManagerMainCity.GetInstance().panelMap.ContainsKey("RecruitResultUIpanel"))
        {
            UIPanelCtrlBase panelResult = UIPanelManagerMainCity.GetInstance().panelMap["RecruitResultUIpanel"];
            if (MUtils.IsActive(panelResult.transform))
            {
                return;
            }
        }

        GC_Hero_Recruit_Msg gcMsg = (GC_Hero_Recruit_Msg)paras[0];

        UIPanelManagerMainCity.GetInstance().OpenPanel("RecruitResultUIpanel", gcMsg);
    }

    public void RecruitSpeciallyHero(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            return;
        }

        if (UIPanelManagerMainCity.GetInstance().panelMap.ContainsKey("RecruitResultUIpanel"))
        {
            UIPanelCtrlBase panelResult = UIPanelManagerMainCity.GetInstance().panelMap["RecruitResultUIpanel"];
            if (MUtils.IsActive(panelResult.transform))
            {
                return;
            }
        }

        // Only feedback code 1000 causes a reaction, the special hero dialogue. Any other feedback
        // is ignored.
        GC_Hero_Recruit_Specially_Msg gcMsg = paras[0] as GC_Hero_Recruit_Specially_Msg;
        if (gcMsg.feedback == 1000)
        {
            ShowNotRecruitSpecialHero();
        }
    }

    public void ShowNotRecruitSpecialHero()
    {
        // The dialogue comes from constant template 1's goalHeroDialogue field.
        DialogueLogic.PlayDialog(constantTemplateVODataCenter.GetTemplateVO(1).goalHeroDialogue);
    }

    public void OnRechargeClick()
    {
        // Function 7 gates the recharge panel. While it is locked, the localized click tip from
        // the same id's NewFunction template is shown instead.
        if (!RoleDataCenter.IsFunctionOpened(7))
        {
            NewFunctionTemplateVO functionVO = NewFunctionTemplateVODataCenter.GetTemplateVO(7);
            MUtils.ShowNotice(StormLocalization.Get(functionVO.clickTips));
        }
        else
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel(UIPanelDefine.UIRechargePanel);
        }
    }

    public void OnPreviewItemClick()
    {
        // The preview panel reads these arguments as (isLevel, isHigh). A value of 1, 0 picks the
        // low preview type, shows the green rank and hides the high purple rank.
        UIPanelManagerMainCity.GetInstance().OpenPanel(
            "RecruitPreviewUIpanel",
            1,
            0);
    }

    public void OnPreviewDiamondClick()
    {
        // A value of 0, 1 picks the high preview type, hides the green rank and shows the high
        // purple rank.
        UIPanelManagerMainCity.GetInstance().OpenPanel(
            "RecruitPreviewUIpanel",
            0,
            1);
    }

    public void FlipItemAnimation()
    {
        // FlipItemAnimation and FlipItemAnimation2 pass the same two panel objects in opposite
        // order. The diamond pair below works the same way.
        useItemAnimation.StartAnimation(useItemPanel.gameObject, useItemPanelOne.gameObject);
    }

    public void FlipItemAnimation2()
    {
        useItemAnimation.StartAnimation(useItemPanelOne.gameObject, useItemPanel.gameObject);
    }


    public void FlipDiamomdAnimation()
    {
        useDiamondAnimation.StartAnimation(useDiamondPanel.gameObject, useDiamondPanelOne.gameObject);
    }

    public void FlipDiamondAnimation2()
    {
        useDiamondAnimation.StartAnimation(useDiamondPanelOne.gameObject, useDiamondPanel.gameObject);
    }
}
