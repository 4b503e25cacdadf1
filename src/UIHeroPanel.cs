/*
 * Lists the player's heroes on tab 0 and hero fragments on tab 1 in UISuperGrid lists, and places
 * three beginners-guide markers over list items. _OnOpen hides the markers, resets curSelectPage,
 * selects tab 0 and may start the fragment guide once. OnTabSelected fills the chosen grid and
 * then calls SetGuideMountPoint to position the markers. When arena data arrives, whichever list
 * is showing is rebuilt. Clicking a hero opens the hero info panel on its attribute tab, and
 * clicking a fragment opens the hero attribute panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using cg;

public class UIHeroPanel : UIPanelCtrlBase
{
    public static UIHeroPanel instance;

    public UISuperGrid debrisListGrid;
    public UISuperGrid heroListGrid;

    public GameObject prefabHeroListItemCtrl;
    public GameObject prefabHeroDebrisListItemCtrl;

    public UITabCtrl tabCtrl;

    public GuideMountPointCtrl heroMountPointCtrl;
    public GuideMountPointCtrl heroMountPointCtrl2;
    public GuideMountPointCtrl fragmentMountPointCtrl;

    /// <summary>
    /// -1 means no page is shown; 0 is the hero list and 1 is the fragment list.
    /// </summary>
    private int curSelectPage = -1;

    protected override void _OnOpen(params object[] obj)
    {
        heroMountPointCtrl.gameObject.SetActive(false);
        heroMountPointCtrl2.gameObject.SetActive(false);
        fragmentMountPointCtrl.gameObject.SetActive(false);
        
        instance = this;
        curSelectPage = -1;

        HeroDataCenter.OnPanelOpened();

        tabCtrl.SelectTab(0);

        // The fragment guide starts only when its played flag is unset and at least one fragment
        // can be compounded; setting the flag keeps it from starting again.
        if (!BeginnersGuideLogic.IsHeroFragmentGuidePlayed() && HeroDataCenter.GetFisrtCompoundableFramentIndex() >= 0)
        {
            BeginnersGuideLogic.ProcessEvent(EmGuideEvent.NewFunctionOpened, EmGuideFunctionID.HeroFragmentAndSell);
            BeginnersGuideLogic.SetFragmentGuidePlayed();
        }

        DynamicDataCenter.RequestData(EmDataType.ARENA_DATA, OnArenaDataReceived, true);
    }

    protected override void _OnClose()
    {
        instance = null;
        // Each mount point is checked before it is hidden, so one missing reference does not stop
        // the rest of the close steps.
        if(heroMountPointCtrl!=null && heroMountPointCtrl.gameObject != null)
        {
            heroMountPointCtrl.gameObject.SetActive(false);
        }

        if (heroMountPointCtrl2 != null && heroMountPointCtrl2.gameObject != null)
        {
            heroMountPointCtrl2.gameObject.SetActive(false);
        }

        if (fragmentMountPointCtrl != null && fragmentMountPointCtrl.gameObject != null)
        {
            fragmentMountPointCtrl.gameObject.SetActive(false);
        }

        DynamicDataCenter.RemoveCallBack(EmDataType.ARENA_DATA, OnArenaDataReceived);
    }

    /// <summary>
    /// Returns early when the page already shown is selected again, which is why the refresh
    /// methods clear curSelectPage to force a rebuild. The handler names passed as strings to
    /// SetCallBackFunction must match the click methods below.
    /// </summary>
    public void OnTabSelected(int curSel)
    {
        if (curSelectPage == curSel)
            return;
        curSelectPage = curSel;

        if (curSelectPage == 0)
        {
            debrisListGrid.gameObject.SetActive(false);
            heroListGrid.gameObject.SetActive(true);

            List<HeroData> heroDataList = HeroDataCenter.GetHeroData();
            heroListGrid.SetInfoList<HeroData>(heroDataList, prefabHeroListItemCtrl, false);
            heroListGrid.SetCallBackFunction(gameObject, "OnHeroListItemClicked");
        }
        else if (curSelectPage == 1)
        {
            debrisListGrid.gameObject.SetActive(true);
            heroListGrid.gameObject.SetActive(false);

            // The fragment list is sorted before each display.
            HeroDataCenter.SortHeroDebrisList();
            List<HeroDebrisData> debrisList = HeroDataCenter.GetHeroDebrisData();
            debrisListGrid.SetInfoList<HeroDebrisData>(debrisList, prefabHeroDebrisListItemCtrl, false);
            debrisListGrid.SetCallBackFunction(gameObject, "OnHeroDebrisListItemClicked");
        }
        SetGuideMountPoint();
    }

    /// <summary>
    /// Puts the first hero marker on the selected hero's portrait, the second marker on the second
    /// hero item, and the fragment marker on the first fragment's synthesis button.
    /// </summary>
    public void SetGuideMountPoint()
    {
        if (curSelectPage == 0)
        {
            if (heroListGrid.itemObjList.Count > 0)
            {
                // During the hero break guide, selectIndex becomes the first hero, in list order,
                // whose template id is in the reincarnation list. Example: heroes with ids 10, 20,
                // 30 and a list of [30, 20] give index 1, because the outer loop walks the heroes
                // first. Otherwise it stays 0.
                int selectIndex = 0;
                if(BeginnersGuideLogic.IsPlaying() &&  BeginnersGuideLogic.GetCurNoneForcementGuideFunctionID() == EmGuideFunctionID.HeroBreakGuide)
                {
                    List<int> playerHeroIDList = HeroDataCenter.GetReincarnationList(EmNoneForcementGuideScript.heroReincarnationScript);
                    List<HeroData> heroDataList = HeroDataCenter.GetHeroData();
                    for (int i = 0; i < heroDataList.Count; ++ i)
                    {
                        int heroId = heroDataList[i].heroTmpl.heroID;
                        int j = 0;
                        
                        for (j = 0; j < playerHeroIDList.Count; ++ j)
                        {
                            if (heroId == playerHeroIDList[j])
                            {
                                selectIndex = i;
                                break;
                            }
                        }
                        // j below the count means the inner loop broke on a match, so the outer
                        // search ends too.
                        if (j < playerHeroIDList.Count)
                            break;
                    }
                }
                // Item 0 is never passed to SelectItem.
                if (selectIndex > 0)
                    heroListGrid.SelectItem(selectIndex);
                GameObject selectHeroItem = heroListGrid.GetItemObjectByDataIndex(selectIndex);
                heroMountPointCtrl.bindOjbect = selectHeroItem;

                heroMountPointCtrl.transform.position = selectHeroItem.GetComponent<HeroListItemCtrl>().portrait.transform.position;
                heroMountPointCtrl.gameObject.SetActive(true);
            }
            // The second marker needs at least two hero items and always uses item 1.
            if (heroListGrid.itemObjList.Count > 1)
            {
                heroMountPointCtrl2.bindOjbect = heroListGrid.itemObjList[1];
                heroMountPointCtrl2.transform.position = heroMountPointCtrl2.bindOjbect.GetComponent<HeroListItemCtrl>().portrait.transform.position;
                heroMountPointCtrl2.gameObject.SetActive(true);
            }
        }
        else if (curSelectPage == 1)
        {
            if (debrisListGrid.itemObjList.Count > 0)
            {
                GameObject Item0 = debrisListGrid.itemObjList[0];
                HeroDebrisListItemCtrl Item0Ctrl = Item0.GetComponent<HeroDebrisListItemCtrl>();
                fragmentMountPointCtrl.bindOjbect = Item0Ctrl.goSynthesisEnableBtn;
                fragmentMountPointCtrl.transform.position = fragmentMountPointCtrl.bindOjbect.transform.position;
                fragmentMountPointCtrl.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Forces OnTabSelected to rebuild by clearing the page first; does nothing while the other
    /// page is shown.
    /// </summary>
    public void RefreshHeroList()
    {
        if (curSelectPage == 0)
        {
            curSelectPage = -1;
            OnTabSelected(0);
        }
    }

    public void RefreshDebrisList()
    {
        if (curSelectPage == 1)
        {
            curSelectPage = -1;
            OnTabSelected(1);
        }
    }

    public void OnArenaDataReceived(params object[] paras)
    {
        RefreshHeroList();
        RefreshDebrisList();
    }

    public void OnHeroListItemClicked(HeroListItemCtrl item)
    {
        // Arguments follow UIHeroInfoPanel._OnOpen's order: the tab index, then the hero's index
        // in the full hero list.
        UIPanelManagerMainCity.GetInstance().OpenPanel("HeroInfoPanel", UIHeroInfoPanel.TAB_INDEX_ATTRIBUTE_PAGE, HeroDataCenter.GetHeroData().IndexOf(item.data));
        RedPointManager.GetInstance().HeroHasNewPurpleClick(item.data);
    }

    public void OnHeroDebrisListItemClicked(HeroDebrisListItemCtrl item)
    {
        // Arguments are 0 and the fragment's hero id.
        UIPanelManagerGlobal.GetInstance().OpenPanel("HeroAttributePanel", 0, item.data.heroDebrisTmpl.heroID);
    }


}
