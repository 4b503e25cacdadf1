/*
 * Drives a four-tab hero detail screen (attribute, strengthen, upgrade, fate) for one hero at a
 * time, chosen by its index in HeroDataCenter's hero list. _OnOpen reads the tab and hero index
 * from its arguments, selects the tab, loads the hero and subscribes to several DynamicDataCenter
 * data types. _OnClose removes those same callbacks and releases the display model. OnTabSelected
 * and the prev/next handlers store the new tab or index and then call SetData, which pushes
 * curHeroData into the page that matches curSelTab. Data and game-event callbacks reach a page
 * only while that page's GameObject is active.
 */
using UnityEngine;
using cg;

public class UIHeroInfoPanel : UIPanelCtrlBase
{
    public UITabCtrl tabCtrl;

    public HeroInfoPanelAttributePage attributePage;
    public HeroInfoPanelStrengthenPage strengthenPage;
    public HeroInfoPanelUpgradePage upgradePage;
    public HeroInfoPanelFatePage fatePage;

    /// <summary>
    /// Tab indexes shared by tabCtrl.SelectTab, curSelTab and the first _OnOpen argument; the page
    /// branches in SetData and OnTabSelected compare against them.
    /// </summary>
    public const int TAB_INDEX_ATTRIBUTE_PAGE = 0;
    public const int TAB_INDEX_STRENGTHEN_PAGE = 1;
    public const int TAB_INDEX_UPGRADE_PAGE = 2;
    public const int TAB_INDEX_FATE_PAGE = 3;

    public UIButton btnPrev;
    public UIButton btnNext;

    public GameObject couldUpgradeRedpoint;

    /// <summary>
    /// -1 means no tab has been chosen yet; it never equals a real index, so the next OnTabSelected
    /// call always runs in full.
    /// </summary>
    private int curSelTab = -1;

    private HeroData curHeroData;
    /// <summary>
    /// Position in HeroDataCenter's hero list, not a hero id; it stays -1 until SetData runs.
    /// </summary>
    private int curHeroIndex = -1;

    /// <summary>
    /// Set in _OnOpen and cleared in _OnClose, so it is non-null only while the panel is open.
    /// </summary>
    public static UIHeroInfoPanel instance;

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        
        // Arguments are (tab index, hero index), both cast from object, so callers must pass boxed
        // ints. Null arguments open the strengthen tab on the first hero, while a non-null empty
        // array opens the attribute tab on the first hero.
        int tabSel = TAB_INDEX_ATTRIBUTE_PAGE;
        int heroIndex = 0;
        if (obj != null)
        {
            if (obj.Length > 0)
                tabSel = (int)obj[0];
            if (obj.Length > 1)
                heroIndex = (int)obj[1];
        }
        else
        {
            tabSel = TAB_INDEX_STRENGTHEN_PAGE;
            heroIndex = 0;
        }

        // Resetting both fields makes the following SelectTab and SetData count as changes even
        // when the panel reopens on the same tab and hero.
        curSelTab = -1;
        curHeroIndex = -1;

        tabCtrl.SelectTab(tabSel);
        strengthenPage.InitExpItemBagCount();
        attributePage.detailedAttributes.gameObject.SetActive(false);

        // The fate list cache is static, so it is cleared here and not reused from an earlier
        // opening.
        HeroInfoPanelFatePage.ClearCachedFateList();

        SetData(heroIndex);
        upgradePage.Init();

        // Each registration has a matching RemoveCallBack in _OnClose, so adding one here needs
        // its pair there. ArtifactData feeds two handlers, and EQUIP_REFINE_DATA shares
        // OnEquipDataReceived with EQUIP_IN_SLOT.
        DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, OnBagUpdated, true);
        DynamicDataCenter.RequestData(EmDataType.HERO_DEBRIS_DATA_LIST, OnBagUpdated, true);
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, OnRoleInfoUpdated, true);
        DynamicDataCenter.RequestData(EmDataType.ORNAMENT_IN_SLOT, OnOrnamentDataReceived, true);
        DynamicDataCenter.RequestData(EmDataType.EQUIP_IN_SLOT, OnEquipDataReceived, true);
        DynamicDataCenter.RequestData(EmDataType.ArtifactData, OnArtifactDataReceived, true);
        DynamicDataCenter.RequestData(EmDataType.ArtifactData, EquipArtifactChangeModel, true);
        DynamicDataCenter.RequestData(EmDataType.EQUIP_REFINE_DATA, OnEquipDataReceived, true);
    }

    protected override void _OnClose()
    {
        instance = null;
        DisplayModelManager.Release();
        DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, OnBagUpdated);
        DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DEBRIS_DATA_LIST, OnBagUpdated);
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, OnRoleInfoUpdated);
        DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENT_IN_SLOT, OnOrnamentDataReceived);
        DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_IN_SLOT, OnEquipDataReceived);
        DynamicDataCenter.RemoveCallBack(EmDataType.ArtifactData, OnArtifactDataReceived);
        DynamicDataCenter.RemoveCallBack(EmDataType.ArtifactData, EquipArtifactChangeModel);
        DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_REFINE_DATA, OnEquipDataReceived);

        // Stops the strengthen page's exp-pool animation if that tab is current, and stops
        // attribute-change animations on both pages before the panel goes away.
        SaveStrengthDataToSvr();
        StopAttributeChangingAnimation();
    }

    protected override void _OnPause()
    {
    }

    protected override void _OnResume()
    {
        // On return to the panel, the exp item counts are refreshed and the current hero is
        // reloaded by id, because the bag or the hero list may have changed in the meantime.
        strengthenPage.InitExpItemBagCount();
        OnHeroDataUpdated();
    }

    /// <summary>
    /// Loads the hero at heroIndex and refreshes the current tab's page, the prev/next buttons, the
    /// upgrade red point and the red-point events. curHeroIndex is stored before the null check, so
    /// when GetHeroDataByIndex returns null the index is still set but every UI update is skipped.
    /// </summary>
    public void SetData(int heroIndex)
    {
        curHeroIndex = heroIndex;
        curHeroData = HeroDataCenter.GetHeroDataByIndex(heroIndex);
        if (curHeroData == null)
            return;

        // The attribute page's fate list shows only on the attribute tab. The strengthen and fate
        // tabs also fill the attribute page's left pane, which OnTabSelected keeps visible for
        // them.
        attributePage.ShowFateList(curSelTab == TAB_INDEX_ATTRIBUTE_PAGE);
        if (curSelTab == TAB_INDEX_ATTRIBUTE_PAGE)
        {
            attributePage.SetData(curHeroData);
        }
        else if (curSelTab == TAB_INDEX_STRENGTHEN_PAGE)
        {
            attributePage.SetLeftPageData(curHeroData);
            strengthenPage.SetData(curHeroData);
        }
        else if (curSelTab == TAB_INDEX_UPGRADE_PAGE)
        {
            upgradePage.SetData(curHeroData);
        }
        else if (curSelTab == TAB_INDEX_FATE_PAGE)
        {
            attributePage.SetLeftPageData(curHeroData);
            fatePage.SetData(curHeroData);
        }

        // Prev shows above index 0 and next shows below the last index. With 5 heroes, index 4
        // hides next and index 0 hides prev.
        btnPrev.gameObject.SetActive(heroIndex > 0);
        btnNext.gameObject.SetActive(heroIndex < HeroDataCenter.GetHeroData().Count - 1);

        couldUpgradeRedpoint.SetActive(HeroDataCenter.CouldUpgrade(curHeroData));

        // Each HeroHasStrongEquip key is the enum name plus a numeric suffix. Its stored data is
        // dispatched again on every SetData, so listeners on those keys refresh.
        object[] obj;
        RedPointManager redPointInstance = RedPointManager.GetInstance();
        obj = redPointInstance.eventDispatcher.GetData(RedPointManager.RedPointType.HeroHasStrongEquip.ToString() + 1);
        redPointInstance.eventDispatcher.DispatchEvent(RedPointManager.RedPointType.HeroHasStrongEquip.ToString() + 1, obj);

        obj = redPointInstance.eventDispatcher.GetData(RedPointManager.RedPointType.HeroHasStrongEquip.ToString() + 2);
        redPointInstance.eventDispatcher.DispatchEvent(RedPointManager.RedPointType.HeroHasStrongEquip.ToString() + 2, obj);

        obj = redPointInstance.eventDispatcher.GetData(RedPointManager.RedPointType.HeroHasStrongEquip.ToString() + 3);
        redPointInstance.eventDispatcher.DispatchEvent(RedPointManager.RedPointType.HeroHasStrongEquip.ToString() + 3, obj);

        obj = redPointInstance.eventDispatcher.GetData(RedPointManager.RedPointType.HeroHasStrongEquip.ToString() + 4);
        redPointInstance.eventDispatcher.DispatchEvent(RedPointManager.RedPointType.HeroHasStrongEquip.ToString() + 4, obj);

        obj = redPointInstance.eventDispatcher.GetData(RedPointManager.RedPointType.HeroHasStrongEquip.ToString() + 5);
        redPointInstance.eventDispatcher.DispatchEvent(RedPointManager.RedPointType.HeroHasStrongEquip.ToString() + 5, obj);

        obj = redPointInstance.eventDispatcher.GetData(RedPointManager.RedPointType.HeroHasStrongEquip.ToString() + 6);
        redPointInstance.eventDispatcher.DispatchEvent(RedPointManager.RedPointType.HeroHasStrongEquip.ToString() + 6, obj);

        obj = redPointInstance.eventDispatcher.GetData(RedPointManager.RedPointType.HeroHasStrongEquip.ToString() + 8);
        redPointInstance.eventDispatcher.DispatchEvent(RedPointManager.RedPointType.HeroHasStrongEquip.ToString() + 8, obj);
    }

    public void SelectPage(int pageIndex)
    {
        tabCtrl.SelectTab(pageIndex);
    }

    /// <summary>
    /// Looks the current hero up again by server hero id, so the panel stays on the same hero if
    /// its position in the list has moved.
    /// </summary>
    public void OnHeroDataUpdated()
    {
        int index = HeroDataCenter.GetHeroIndexByHeroId(curHeroData.heroServerData.heroId);
        SetData(index);
    }

    /// <summary>
    /// Acts only when the strengthen tab is current, and then stops its exp-pool change animation.
    /// It is called before a tab switch, a hero switch or the panel closing.
    /// </summary>
    public void SaveStrengthDataToSvr()
    {
        if (curSelTab == TAB_INDEX_STRENGTHEN_PAGE)
        {
            strengthenPage.expPoolChangeAnima.Stop();
        }
    }

    public void StopAttributeChangingAnimation()
    {
        attributePage.StopAttributeChaningAnimation();
        strengthenPage.StopAttributeChangingAnimation();
    }

    /// <summary>
    /// Bag changes reach the upgrade and strengthen pages, each only while it is active. An
    /// inactive page gets no call here and is refilled by SetData when its tab is selected.
    /// </summary>
    public void OnBagUpdated(params object[] args)
    {
        if (upgradePage.gameObject.activeSelf)
        {
            upgradePage.OnBagUpdated();
        }
        if (strengthenPage.gameObject.activeSelf)
        {
            strengthenPage.OnBagUpdated();
        }
    }

    /// <summary>
    /// Player info changes reuse the strengthen page's bag refresh.
    /// </summary>
    public void OnRoleInfoUpdated(params object[] args)
    {
        if (strengthenPage.gameObject.activeSelf)
        {
            strengthenPage.OnBagUpdated();
        }
    }

    public void OnOrnamentDataReceived(params object[] args)
    {
        if (attributePage.gameObject.activeSelf)
        {
            attributePage.OnOrnamentDataReceived();
        }
    }

    public void OnEquipDataReceived(params object[] args)
    {
        if (attributePage.gameObject.activeSelf)
        {
            attributePage.OnEquipDataReceived();
        }
    }

    public void OnArtifactDataReceived(params object[] args)
    {
        if (attributePage.gameObject.activeSelf)
        {
            attributePage.OnArtifactDataReceived();
        }
    }

    /// <summary>
    /// Does nothing when the current tab is selected again. Otherwise it winds down the old tab,
    /// stores the new one, sets the attribute page's visibility, and then loads the current hero
    /// into the new page through SetData.
    /// </summary>
    public void OnTabSelected(int select)
    {
        if (curSelTab == select)
            return;

        SaveStrengthDataToSvr();
        StopAttributeChangingAnimation();
        curSelTab = select;

        if (curSelTab == TAB_INDEX_STRENGTHEN_PAGE)
        {
            strengthenPage.InitExpItemBagCount();
        }
        // The detailed-attributes overlay is closed on every tab switch.
        attributePage.detailedAttributes.gameObject.SetActive(false);

        // The attribute tab shows the right group. The fate and strengthen tabs keep the attribute
        // page active but hide its right group, so only its left pane is used. The upgrade tab
        // hides the attribute page.
        if (select == TAB_INDEX_ATTRIBUTE_PAGE)
        {
            attributePage.rightGroup.SetActive(true);
        }
        else if (curSelTab == TAB_INDEX_FATE_PAGE || curSelTab == TAB_INDEX_STRENGTHEN_PAGE)
        {
            attributePage.gameObject.SetActive(true);
            attributePage.rightGroup.SetActive(false);
        }
        else
        {
            if ((select != TAB_INDEX_FATE_PAGE) && (select != TAB_INDEX_STRENGTHEN_PAGE))
                attributePage.gameObject.SetActive(false);
        }
        SetData(curHeroIndex);
    }

    public int GetCurHeroIndex()
    {
        return curHeroIndex;
    }

    /// <summary>
    /// Registered for ArtifactData. It releases and redraws the hero model on background 1, but
    /// only when a hero is loaded and MUtils.IsActive reports the panel's transform as active.
    /// </summary>
    public void EquipArtifactChangeModel(params object[] obj)
    {
        if(curHeroData != null && MUtils.IsActive(transform))
        {
            DisplayModelManager.Release();
            DisplayModelManager.ShowBackground(1);
            DisplayModelManager.ShowModel(curHeroData.heroTmpl.model,false);
        }
    }

    /// <summary>
    /// Stops at index 0. Otherwise it ends the old hero's strengthen and attribute animations
    /// before stepping back one hero.
    /// </summary>
    public void OnPrevBtnClicked()
    {
        if (curHeroIndex == 0)
            return;

        SaveStrengthDataToSvr();
        StopAttributeChangingAnimation();
        -- curHeroIndex;
        SetData(curHeroIndex);
    }

    /// <summary>
    /// Stops at the last index of the hero list; otherwise it steps forward the same way as the
    /// prev handler.
    /// </summary>
    public void OnNextBtnClicked()
    {
        if (curHeroIndex == HeroDataCenter.GetHeroDataCount() - 1)
            return;

        SaveStrengthDataToSvr();
        StopAttributeChangingAnimation();
        ++ curHeroIndex;
        SetData(curHeroIndex);
    }

    /// <summary>
    /// Swipes are ignored until the beginners guide is finished. A left swipe moves to the next
    /// hero and a right swipe moves to the previous one.
    /// </summary>
    public void OnSlide(EmSlideDirection direction)
    {
        if (!BeginnersGuideLogic.IsFinished())
            return;
        if (direction == EmSlideDirection.left)
            OnNextBtnClicked();
        else if (direction == EmSlideDirection.right)
            OnPrevBtnClicked();
    }

    public void OnQuickFateBtnClicked()
    {
        if (curSelTab == TAB_INDEX_FATE_PAGE)
            return;
        // 3 is TAB_INDEX_FATE_PAGE.
        tabCtrl.SelectTab(3);
    }

    public void OnHeroLevelUp(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        if (strengthenPage.gameObject.activeSelf)
        {
            strengthenPage.OnHeroLevelUp(oldData,newData);
        }
    }

    public void HeroStarUped(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        if (upgradePage.gameObject.activeSelf)
        {
            upgradePage.OnHeroStarUped(oldData,newData);
        }
    }

    public void OnHeroStrengthed()
    {
        if (strengthenPage.gameObject.activeSelf)
        {
            strengthenPage.OnHeroStrengthed();
        }
    }

    /// <summary>
    /// An equipment change updates the attribute page and clears the shared fate cache, both only
    /// while the attribute page is active.
    /// </summary>
    public void OnEquipmentChanged(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        if (attributePage.gameObject.activeSelf)
        {
            attributePage.OnEquimentChanged(oldData, newData);
            HeroInfoPanelFatePage.ClearCachedFateList();
        }
    }

    public void OnRoleExpPoolChanged(int oldValue, int newValue)
    {
        if (strengthenPage.gameObject.activeSelf)
        {
            strengthenPage.OnRoleExpPoolChanged(oldValue, newValue);
        }
    }
}
