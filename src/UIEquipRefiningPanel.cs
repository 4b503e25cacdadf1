/*
 * Drives an equipment refining screen. It shows one refinable item's four refined attributes and
 * lets the player roll new values with one of three payment types at 1, 5 or 10 rolls per request.
 * It also lets the player save rolled values and promote the item to the next refine grade once
 * every attribute reaches its limit. OnOpen resets state, picks an item and registers data
 * callbacks; each callback runs UpdateShowEquipUI or UpdatePlayerMoneyInfo, which redraw the
 * attributes through SelectedEquipItemData and SetRefineAttInfo and recolour costs through
 * SetRefineTimes. Auto refining loops across frames: Update counts down while no request is
 * pending, AutoRefine sends a confirm or a new roll, and the next data callback clears the pending
 * flag. OnClose stops auto refining and unregisters the callbacks.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIEquipRefiningPanel : MonoBehaviour
{
    /// 自动洗矿时的间隔帧数
    const int AUTO_REFINE_INTERVAL = 2;

    public EquipRefineSucessDlg refineSuccessDlg;

    /// <summary>
    /// 装备名及所属英雄名
    /// </summary>
    public UILabel lblEquipAndHeroName;

    /// <summary>
    /// 上一个
    /// </summary>
    public UIButton btnPreEquip;

    /// <summary>
    /// 下一个
    /// </summary>
    public UIButton btnNextEquip;

    /// <summary>
    /// 洗炼满再洗
    /// </summary>
    public UILabel lblCanContinueRefineLev;

    /// <summary>
    /// 洗炼满后升级
    /// </summary>
    public UILabel lblCanLevelUpLev;

    public UITabCtrl tabCtrl;

    public UIImageCtrl equipImg;

    public UISprite equipQuality;

    /// <summary>
    /// 强化等级
    /// </summary>
    public UILabel lblEnhanceLev;

    /// <summary>
    /// 洗炼等级
    /// </summary>
    public UILabel lblStarLev;

    public UILabel lblRefineTimes;

    public UILabel lblOwnRefineStoneNum;

    public UILabel lblConsumeRefineStoneNum1;

    public UILabel lblConsumeRefineStoneNum2;

    public UILabel lblConsumeTongQian2;

    public UILabel lblConsumeRefineStoneNum3;

    public UILabel lblConsumeYuanBao3;

    public UIButton btnRefine;

    /// <summary>
    /// 条件满足后才显示
    /// </summary>
    public UIButton btnSaveRefineAtt;

    /// <summary>
    /// 自动洗矿按钮
    /// </summary>
    public UIButton btnAutoRefine;
    /// <summary>
    /// 自动洗矿按钮上的文字
    /// </summary>
    private UILabel labelAutoRefine;

    public GameObject objChooseRefineArrowUp;

    public GameObject objChooseRefineArrowDown;

    public GameObject objConsumeMaterial1;

    public UIImageCtrl upConsumeMaterial1;

    public UILabel upConsumeMaterialName1;

    public UILabel upConsumeMaterialNum1;

    public UISprite upMaterialGrade1;

    /// <summary>
    /// Owned count of the promotion's first material, written by SetConsumeMaterialItemInfo and
    /// compared with promotionTempVO.itmeNum1 in OnBtnUpLevelClicked. The exp, strength, energy and
    /// honour cases, unknown types and failed template lookups leave it at whatever the previous
    /// call stored.
    /// </summary>
    public long objConsumeMaterial1Count;

    /// <summary>
    /// 装备升级按钮
    /// </summary>
    public UIButton upLevelBtn;

    public GameObject objConsumeMaterial2;

    public UIImageCtrl upConsumeMaterial2;

    public UILabel upConsumeMaterialNum2;

    public UISprite upMaterialGrade2;

    /// <summary>
    /// 5次 10次选择面板
    /// </summary>
    public GameObject objChooseRefineTimes;

    public List<ItemEquipRefiningAtt> refineAtts;

    public GameObject objRefineAtt;

    public GameObject objRefineUpLevel;

    public GameObject objFullLevel;

    /// <summary>
    /// 属性洗炼过半时的提示
    /// </summary>
    public UILabel objRefineCanUpNotice;

    /// <summary>
    /// 1次选项
    /// </summary>
    public UIEquipRefineTimeItem refine1TimesItem;

    /// <summary>
    /// 5次选项
    /// </summary>
    public UIEquipRefineTimeItem refine5TimesItem;

    /// <summary>
    /// 10次选项
    /// </summary>
    public UIEquipRefineTimeItem refine10TimesItem;


    public GameObject objectRefineBtn;

    /// <summary>
    /// Rolls per request, changed only through SetRefineTimes. Every displayed and checked cost is
    /// the per-roll template cost multiplied by this.
    /// </summary>
    private int refineTimes;

    /// <summary>
    /// Cost templates for payment types 1, 2 and 3, loaded once in InitUI and kept across openings.
    /// Each template's itemNum1 is compared with the stone count, and itemNum2 is compared with
    /// gold for type 2 and with diamonds for type 3, both here and in Refine.
    /// </summary>
    private SuccinctIDTemplateVO consumeTempVO1;

    private SuccinctIDTemplateVO consumeTempVO2;

    private SuccinctIDTemplateVO consumeTempVO3;

    /// <summary>
    /// Refine record of the shown item. equipFinishSuccinct holds the kept values and the grade;
    /// equipCurSuccinct holds the rolled values that the save button and AutoRefine act on. It is
    /// cleared in InitUI and replaced in SetRefineAttInfo.
    /// </summary>
    private EquipRefineInfo attData;

    /// <summary>
    /// Bag count of other copies of the shown item, set in SetConsumeSelfEquipUI. When it is below
    /// promotionTempVO.equipNum, the replacement item in replaceUpItembundle is checked instead.
    /// </summary>
    private int upLevEquipConsumeSuitNum;

    /// <summary>
    /// Only assigned when SetConsumeSelfEquipUI finds too few copies, so it can be null or belong
    /// to an item shown earlier.
    /// </summary>
    private CommonItemInfoBundle replaceUpItembundle;
    [HideInInspector]
    public EquipDataInfo equipDataInfo;
    /// <summary>
    /// 装备下属性洗炼Vo
    /// </summary>
    [HideInInspector]
    public SuccinctTemplateVO succinctTempVO;

    [HideInInspector]
    public PromotionTemplateVO promotionTempVO;

    /// <summary>
    /// Bag count of consumeTempVO1's stone, refreshed in UpdateEquipInfo. The stone checks of all
    /// three payment types compare against this single count.
    /// </summary>
    private int ownRefineStoneNum;

    /// <summary>
    /// 属性洗炼满
    /// </summary>
    private bool refineAttIsFull;

    /// <summary>
    /// 属性洗炼过半
    /// </summary>
    private bool refineAttIsUpHalf;

    /// <summary>
    /// 下一进阶等级
    /// </summary>
    private advanceTemplateVO advanceTempDataNext;

    /// <summary>
    /// 当前进阶等级
    /// </summary>
    private advanceTemplateVO advanceTempDataCur;

    /// <summary>
    /// Payment type from 1 to 3. Outside auto mode it is always the selected tab index plus one
    /// (see OnTabSelected), and it picks the case in Refine.
    /// </summary>
    private int curSelectType = 1;

    /// <summary>
    /// 可用的装备数据列表
    /// </summary>
    private List<EquipDataInfo> dataInfoList;

    /// <summary>
    /// 当前装备在列表中的索引
    /// </summary>
    private int curEquipIndex = -1;


    /// 各项属性是否已经到极限，不能再洗
    private bool isValue1ReachMax=false;
    /// <summary>
    /// These flags and isValue1ReachMax hold the return values of refineAtts[i].SetData in
    /// SetRefineAttInfo. AutoRefine leaves maxed attributes out of its check and stops once all
    /// four are set.
    /// </summary>
    private bool isValue2ReachMax=false;
    private bool isValue3ReachMax=false;
    private bool isValue4ReachMax=false;

    /// 是否进入持续点击模式
    private bool isAutoRefine = false;

    /// 是否在收到上一次的响应前发送了请求
    private bool isWaitingResult = false;

    /// 自动重铸的间隔计时器
    private int autoRefineCounter = 0;

    /// 自动洗矿次数
    private int autoRefineTimes;

    /// <summary>
    /// Instantiated under this panel in OnRefineSucced each time a roll succeeds.
    /// </summary>
    public GameObject prefabSuccessTips;

    public Transform tipsEndPoint;

	/// <summary>
	/// Opens the panel, optionally on a given item. The callbacks registered here stay active until
	/// OnClose removes them.
	/// </summary>
	public void OnOpen( EquipDataInfo equip = null)
    {
        // InitUI nulls equipDataInfo, so the argument is applied only after it runs.
        InitUI();
        refineSuccessDlg.gameObject.SetActive(false);
        gameObject.SetActive(true);

        if (equip == null)
        {
            // With no equipment passed in, the first item in the refinable list is used. An empty
            // list leaves no equipment selected.
            List<EquipDataInfo> canRefineList = BagDataCenter.GetEquipCanRefine();
            equip = canRefineList.Count > 0 ? canRefineList[0] : null;
        }
        equipDataInfo = equip;
        if (equipDataInfo != null)
        {
            // Draws the chosen item right away, before any data callback arrives.
            SelectedEquipItemData(equipDataInfo);
        }

        // From here on, each refine-data or slot change redraws the whole item view, and each
        // player-info change redraws costs and VIP options.
        RequestDataFromDataCenter(true);
        if (FunctionOpenMgr.hideInReview)
        {
            objectRefineBtn.SetActive(false);
        }
        else
        {
            objectRefineBtn.SetActive(true);
        }
	}

    public void OnClose()
    {
        // Auto mode is ended first so its summary popup shows and both flags reset. InitUI does
        // not touch isAutoRefine, so a reopened panel would otherwise start with auto mode still
        // on.
        if (isAutoRefine)
        {
            AutoRefineEnd();
        }
        gameObject.SetActive(false);
        // Removes the same three handlers that RequestDataFromDataCenter(true) added.
        RequestDataFromDataCenter(false);
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    private void InitUI()
    {
        // Each template is fetched only while null, so later openings reuse the cached ones.
        if (consumeTempVO1 == null)
        {
            consumeTempVO1 = SuccinctIDTemplateVODataCenter.GetTemplateVO(1, true);
        }
        if (consumeTempVO2 == null)
        {
            consumeTempVO2 = SuccinctIDTemplateVODataCenter.GetTemplateVO(2, true);
        }
        if (consumeTempVO3 == null)
        {
            consumeTempVO3 = SuccinctIDTemplateVODataCenter.GetTemplateVO(3, true);
        }
        attData = null;
        equipDataInfo = null;
        succinctTempVO = null;
        promotionTempVO = null;
        // The stone count is zeroed before SetRefineTimes(1), so stone costs show red until
        // UpdateEquipInfo reads the bag.
        ownRefineStoneNum = 0;
        SetRefineTimes(1);
        curSelectType = 1;
        // Tab 0 matches the curSelectType of 1 set just above.
        tabCtrl.SelectTab(0);
        objRefineAtt.SetActive(true);
        objFullLevel.SetActive(false);
        objRefineUpLevel.SetActive(false);
        foreach (ItemEquipRefiningAtt attItem in refineAtts)
        {
            attItem.gameObject.SetActive(false);
        }
        equipImg.gameObject.SetActive(false);
        lblStarLev.text = "0";
        btnSaveRefineAtt.gameObject.SetActive(false);
        btnRefine.gameObject.SetActive(true);
        // The auto-refine button is shown only when Main.myIcon is 1.
        if (Main.myIcon == 1)
        {
            btnAutoRefine.gameObject.SetActive(true);
        }
        else
        {
            btnAutoRefine.gameObject.SetActive(false);
        }
    }
    //刷新
    public void OrnamentRefineUped(EquipRefineInfo newData)
    {
        // Passes the new refine data to the success dialog and shows it; OnOpen hides the dialog
        // again.
        refineSuccessDlg.SetData(newData);
        refineSuccessDlg.gameObject.SetActive(true);
    }

    /// <summary>
    /// 点击了查看上一件装备
    /// </summary>
    public void OnPreEquipBtnClicked()
    {
        // Steps back one item. At index 0 or -1 the click does nothing; UpdateShowEquipUI later
        // re-finds the index with IndexOf.
        if (curEquipIndex > 0)
        {
            curEquipIndex--;
            equipDataInfo = dataInfoList[curEquipIndex];
            UpdateChangeEquipButtonState();
            UpdateShowEquipUI();
        }
    }

    /// <summary>
    /// 点击了查看下一件装备
    /// </summary>
    public void OnNextEquipBtnClicked()
    {
        // Keeps the index inside the list. From -1 the first click moves to index 0.
        if (curEquipIndex < dataInfoList.Count - 1)
        {
            curEquipIndex++;
            equipDataInfo = dataInfoList[curEquipIndex];
            UpdateChangeEquipButtonState();
            UpdateShowEquipUI();
        }
    }

    /// <summary>
    /// 更新切换装备列表的按钮
    /// </summary>
    private void UpdateChangeEquipButtonState()
    {
        // Example with 3 items: at index 0 only the next button shows, at 1 both show, and at 2
        // only the previous button shows.
        btnPreEquip.gameObject.SetActive(curEquipIndex > 0);
        btnNextEquip.gameObject.SetActive(curEquipIndex < dataInfoList.Count - 1);
    }

    /// <summary>
    /// 关闭洗炼次数选择面板
    /// </summary>
    public void CloseRefineTimesPanel()
    {
        objChooseRefineTimes.SetActive(false);
    }

    private void SetRefineTimes(int times)
    {
        refineTimes = times;
        // Only 1, 5 and 10 have label text; any other value keeps the old text but still scales
        // the costs below.
        if (times == 1)
        {
            lblRefineTimes.text = StormLocalization.Get("EquipRefine_Use_OneTimes");
        }
        else if (times == 5)
        {
            lblRefineTimes.text = StormLocalization.Get("EquipRefine_Use_FiveTimes");
        }
        else if (times == 10)
        {
            lblRefineTimes.text = StormLocalization.Get("EquipRefine_Use_TenTimes");
        }
        if (consumeTempVO1 != null)
        {
            // Example: itemNum1 of 3 with 5 rolls shows 15. It is red if ownRefineStoneNum is 12
            // and green if it is 15 or more.
            lblConsumeRefineStoneNum1.text = (consumeTempVO1.itemNum1 * refineTimes).ToString();
            if (ownRefineStoneNum < consumeTempVO1.itemNum1 * refineTimes)
            {
                lblConsumeRefineStoneNum1.color = Color.red;
            }
            else
            {
                lblConsumeRefineStoneNum1.color = Color.green;
            }
        }
        if (consumeTempVO2 != null)
        {
            lblConsumeRefineStoneNum2.text = (consumeTempVO2.itemNum1 * refineTimes).ToString();
            if (ownRefineStoneNum < consumeTempVO2.itemNum1 * refineTimes)
            {
                lblConsumeRefineStoneNum2.color = Color.red;
            }
            else
            {
                lblConsumeRefineStoneNum2.color = Color.green;
            }
            lblConsumeTongQian2.text = (consumeTempVO2.itemNum2 * refineTimes).ToString();
            // The type 2 gold cost is coloured against the role's current gold, which is why
            // UpdatePlayerMoneyInfo calls this method again.
            if (RoleDataCenter.roleInfoData.roleResBean.gold < consumeTempVO2.itemNum2 * refineTimes)
            {
                lblConsumeTongQian2.color = Color.red;
            }
            else
            {
                lblConsumeTongQian2.color = Color.green;
            }
        }
        if (consumeTempVO3 != null)
        {
            lblConsumeRefineStoneNum3.text = (consumeTempVO3.itemNum1 * refineTimes).ToString();
            if (ownRefineStoneNum < consumeTempVO3.itemNum1 * refineTimes)
            {
                lblConsumeRefineStoneNum3.color = Color.red;
            }
            else
            {
                lblConsumeRefineStoneNum3.color = Color.green;
            }
            lblConsumeYuanBao3.text = (consumeTempVO3.itemNum2 * refineTimes).ToString();
            // The type 3 diamond cost is coloured against the role's current diamonds in the same
            // way.
            if (RoleDataCenter.roleInfoData.roleResBean.diamond < consumeTempVO3.itemNum2 * refineTimes)
            {
                lblConsumeYuanBao3.color = Color.red;
            }
            else
            {
                lblConsumeYuanBao3.color = Color.green;
            }
        }
    }

    /// <summary>
    /// 请求数据
    /// </summary>
    /// <param name="active">true 注册回调，false 移除回调</param>
    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            // Both handlers are the params-array forms, so DynamicDataCenter can pass any payload;
            // the payload is ignored.
            DynamicDataCenter.RequestData(EmDataType.EQUIP_REFINE_DATA, new DynamicDataCenter.DataReceiveDelegate(UpdateShowEquipUI), true);
            DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, new DynamicDataCenter.DataReceiveDelegate(UpdateShowEquipUI), true);
            DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, new DynamicDataCenter.DataReceiveDelegate(UpdatePlayerMoneyInfo), true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_REFINE_DATA, this.UpdateShowEquipUI);
            DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, this.UpdateShowEquipUI);
            DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, this.UpdatePlayerMoneyInfo);
        }
    }

    /// <summary>
    /// 刷新显示的装备信息
    /// </summary>
    private void UpdateShowEquipUI(params object[] objs)
    {
        // The list is reloaded on every callback so items gained or lost since the last redraw are
        // reflected.
        dataInfoList = BagDataCenter.GetEquipCanRefine();
        // The index is recomputed because the reloaded list may order or hold items differently.
        curEquipIndex = dataInfoList.IndexOf(equipDataInfo);
        UpdateChangeEquipButtonState();
        SelectedEquipItemData(equipDataInfo);
        UpdateEquipInfo();
        UpdatePlayerMoneyInfo();
        // Any registered data arrival ends auto mode's wait and restarts the frame countdown, not
        // only the reply to the last roll.
        isWaitingResult = false;
        autoRefineCounter = AUTO_REFINE_INTERVAL;
    }

    /// <summary>
    /// 装备属性信息和洗炼信息
    /// </summary>
    private void UpdateEquipInfo()
    {
        if (consumeTempVO1 != null)
        {
            // The stone count comes from the type 1 template's first item. SetRefineTimes then
            // recolours every cost with it.
            ownRefineStoneNum = BagDataCenter.GetItemNumByID(consumeTempVO1.itemID1);
        }
        lblOwnRefineStoneNum.text = ownRefineStoneNum.ToString();
        SetRefineTimes(refineTimes);
    }

    /// <summary>
    /// 更新玩家信息
    /// </summary>
    private void UpdatePlayerMoneyInfo(params object[] objs)
    {
        // VIP options first, then costs, since gold and diamond totals may have changed.
        SetVipRelatedInfo();
        SetRefineTimes(refineTimes);
    }

    /// <summary>
    /// 设置vip相关信息
    /// </summary>
    private void SetVipRelatedInfo()
    {
        // The one-roll option always gets level 0.
        refine1TimesItem.SetInfo(0);
        VipPrivilegeTemplateVO info = null;
        // Scans every VIP row for the lowest vipLv with times5 set to 1. For example, with flagged
        // rows at levels 5 and 3, the result is 3. If no row is flagged, the 5-roll option keeps
        // its previous info.
        foreach (var item in VipPrivilegeTemplateVODataCenter.instance.array)
        {
            if (item.times5 == 1)
            {
                if (info == null || (info != null && item.vipLv < info.vipLv))
                {
                    info = item;
                }
            }
        }
        if (info != null)
        {
            refine5TimesItem.SetInfo(info.vipLv);
        }
        info = null;
        // Same search for the 10-roll option, based on times10.
        foreach (var item in VipPrivilegeTemplateVODataCenter.instance.array)
        {
            if (item.times10 == 1)
            {
                if (info == null || (info != null && item.vipLv < info.vipLv))
                {
                    info = item;
                }
            }
        }
        if (info != null)
        {
            refine10TimesItem.SetInfo(info.vipLv);
        }
    }

    private void SetPromotionUI()
    {
        // Only the first promotion material is set here; the copy or replacement slot is handled
        // by SetConsumeSelfEquipUI.
        if (promotionTempVO != null)
        {
            SetConsumeMaterialItemInfo(objConsumeMaterial1, (EItemType)promotionTempVO.itmeType1, promotionTempVO.itmeID1, promotionTempVO.itmeNum1, ref upConsumeMaterial1, ref upConsumeMaterialName1, ref upConsumeMaterialNum1);
        }
    }

    /// <summary>
    /// Fills one material slot: it resolves icon, name and owned count by item type, then writes an
    /// owned/needed label. The owned count goes into objConsumeMaterial1Count whatever obj is.
    /// </summary>
    private void SetConsumeMaterialItemInfo(GameObject obj, EItemType type, int id, int needNum, ref UIImageCtrl imgCtrl, ref UILabel namelbl, ref UILabel countlbl)
    {
        // A requirement of 0 or less hides the slot and leaves objConsumeMaterial1Count unchanged.
        if (needNum < 1)
        {
            obj.SetActive(false);
            return;
        }
        obj.SetActive(true);

        // Labels are cleared first so types without a lookup show blank text.
        if (namelbl != null) namelbl.text = string.Empty;
        if (countlbl != null) countlbl.text = string.Empty;

        switch (type)
        {
            case EItemType.Gold:
                objConsumeMaterial1Count = RoleDataCenter.roleInfoData.roleResBean.gold;
                imgCtrl.SetImage(9000502);
                if (namelbl != null) namelbl.text = StormLocalization.Get("coinName1");
                break;
            case EItemType.Diamond:
                objConsumeMaterial1Count = RoleDataCenter.roleInfoData.roleResBean.diamond;
                imgCtrl.SetImage(9000501);
                if (namelbl != null) namelbl.text = StormLocalization.Get("coinName2");
                break;
            case EItemType.HeroExp:
            case EItemType.PlayerExp:
            case EItemType.Strength:
            case EItemType.Energy:
            case EItemType.Honor:
                //never here
                break;
            case EItemType.NormalItem:
                {
                    ItemTemplateVO tempVO = ItemTemplateVODataCenter.GetTemplateVO(id, true);
                    if (tempVO != null)
                    {
                        objConsumeMaterial1Count = BagDataCenter.GetItemNumByID(tempVO.itmeID);
                        if (namelbl != null) namelbl.text = StormLocalization.Get(tempVO.nameID);
                        imgCtrl.SetImage(tempVO.piture);
                    }
                }
                break;
            case EItemType.EquipmentAndDebris:
                {
                    EquipTemplateVO tempVO = EquipTemplateVODataCenter.GetTemplateVO(id, true);
                    if (tempVO != null)
                    {
                        objConsumeMaterial1Count = BagDataCenter.GetEquipNumById(tempVO.equipID);
                        if (namelbl != null) namelbl.text = StormLocalization.Get(tempVO.nameID);
                        imgCtrl.SetImage(tempVO.piture);
                    }
                }
                break;
            case EItemType.HeroDebris:
                {
                    HeroFragmentTemplateVO tempVO = HeroFragmentTemplateVODataCenter.GetTemplateVO(id, true);
                    if (tempVO != null)
                    {
                        objConsumeMaterial1Count = HeroDataCenter.GetHeroDebrisCountByID(tempVO.heroID);
                        if (namelbl != null) namelbl.text = StormLocalization.Get(tempVO.nameID);
                        imgCtrl.SetImage(tempVO.piture);
                    }
                }
                break;
            case EItemType.GoodieBag:
                {
                    ItemTemplateVO tempVO = ItemTemplateVODataCenter.GetTemplateVO(id, true);
                    if (tempVO != null)
                    {
                        objConsumeMaterial1Count = BagDataCenter.GetItemNumByID(tempVO.itmeID);
                        if (namelbl != null) namelbl.text = StormLocalization.Get(tempVO.nameID);
                        imgCtrl.SetImage(tempVO.piture);
                    }
                }
                break;
            case EItemType.ExpItem:
                {
                    ItemTemplateVO tempVO = ItemTemplateVODataCenter.GetTemplateVO(id, true);
                    if (tempVO != null)
                    {
                        objConsumeMaterial1Count = BagDataCenter.GetItemNumByID(tempVO.itmeID);
                        if (namelbl != null) namelbl.text = StormLocalization.Get(tempVO.nameID);
                        imgCtrl.SetImage(tempVO.piture);
                    }
                }
                break;
            case EItemType.ornaments:
                {
                    OrnamentsTemplateVO tempVO = OrnamentsTemplateVODataCenter.GetTemplateVO(id, true);
                    if (tempVO != null)
                    {
                        objConsumeMaterial1Count = OrnamentDataCenter.GetJingLianCaiLiaoCountByID(tempVO.ornamentsID);
                        if (namelbl != null) namelbl.text = StormLocalization.Get(tempVO.nameID);
                        imgCtrl.SetImage(tempVO.piture);
                    }
                }
                break;
            default:
                break;
        }
        
        // Uses NGUI colour markup. Example: owned 4 and need 10 gives "[ff0000]4[-]/10", a red
        // owned count; owned 10 gives a green one.
        if (objConsumeMaterial1Count < needNum)
        {
            countlbl.text = string.Format("{0}/{1}", "[ff0000]" + objConsumeMaterial1Count.ToString() + "[-]", needNum.ToString());
        }
        else
        {
            countlbl.text = string.Format("{0}/{1}", "[00ff00]" + objConsumeMaterial1Count.ToString() + "[-]", needNum.ToString());
        }
    }
    /// <summary>
    /// 选中装备，刷新显示
    /// </summary>
    /// <param name="data">装备数据</param>
    public void SelectedEquipItemData(EquipDataInfo data)
    {
        // The argument is stored even when it is null; nothing is redrawn in that case.
        equipDataInfo = data;
        if (data != null && data.equipBagInfo != null)
        {
            // When a hero holds the item, the hero's name is appended in parentheses and coloured
            // by the hero's grade. Otherwise only the item name, coloured by the item's grade, is
            // shown.
            HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(data.equipBagInfo.heroKey);
            if (heroData != null)
            {
                lblEquipAndHeroName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(equipDataInfo.equipTemplateVO.grade), StormLocalization.Get(equipDataInfo.equipTemplateVO.nameID))
                                         + string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(heroData.heroTmpl.grade), StormLocalization.Get(heroData.heroTmpl.nameType));
            }
            else
            {
                lblEquipAndHeroName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(equipDataInfo.equipTemplateVO.grade), StormLocalization.Get(equipDataInfo.equipTemplateVO.nameID));
            }
            SetRefineAttInfo(data.equipBagInfo.key);
        }
    }

    /// <summary>
    /// 设置洗炼装备属性信息
    /// </summary>
    /// <param name="key">装备Key</param>
    private void SetRefineAttInfo(long key)
    {
        // The view is redrawn only when the record and both of its parts exist; otherwise the
        // previous display stays.
        attData = BagDataCenter.GetEquipRefineInfoByKey(key);
        if (attData != null && attData.equipFinishSuccinct != null && attData.equipCurSuccinct != null)
        {
            //洗炼装备当前部位图标
            equipImg.gameObject.SetActive(true);
            equipImg.SetImage(equipDataInfo.equipTemplateVO.piture);
            lblEnhanceLev.text = string.Format("Lv.{0}", equipDataInfo.equipBagInfo.lv);
            if (equipDataInfo.equipTemplateVO.grade > 0 && equipQuality != null)
            {
                equipQuality.spriteName = MUtils.GetQualityBgName((int)equipDataInfo.equipTemplateVO.grade, equipDataInfo.equipTemplateVO.isGold == 1);
            }
            // The refine grade of the kept values is shown as the star level.
            lblStarLev.text = attData.equipFinishSuccinct.grade.ToString();
            succinctTempVO = SuccinctTemplateVODataCenter.GetTemplateVO(equipDataInfo.equipTemplateVO.equipID, false);
            if (succinctTempVO != null)
            {
                // True when no rolled values are pending, meaning all four are zero.
                bool ish = attData.equipCurSuccinct.value1 == 0 && attData.equipCurSuccinct.value2 == 0 && attData.equipCurSuccinct.value3 == 0 && attData.equipCurSuccinct.value4 == 0;
                // Each attribute row is drawn, and its return value becomes that attribute's max
                // flag used by AutoRefine and the refine-button rule below.
                isValue1ReachMax = refineAtts[0].SetData(succinctTempVO.succinct1, attData.equipFinishSuccinct.curValue1, succinctTempVO.limit1, attData.equipCurSuccinct.value1, attData.equipFinishSuccinct.grade, ish);
                isValue2ReachMax = refineAtts[1].SetData(succinctTempVO.succinct2, attData.equipFinishSuccinct.curValue2, succinctTempVO.limit2, attData.equipCurSuccinct.value2, attData.equipFinishSuccinct.grade, ish);
                isValue3ReachMax = refineAtts[2].SetData(succinctTempVO.succinct3, attData.equipFinishSuccinct.curValue3, succinctTempVO.limit3, attData.equipCurSuccinct.value3, attData.equipFinishSuccinct.grade, ish);
                isValue4ReachMax = refineAtts[3].SetData(succinctTempVO.succinct4, attData.equipFinishSuccinct.curValue4, succinctTempVO.limit4, attData.equipCurSuccinct.value4, attData.equipFinishSuccinct.grade, ish);
            }
            
            // The save button shows when any pending value is positive.
            btnSaveRefineAtt.gameObject.SetActive(attData.equipCurSuccinct.value1 > 0 || attData.equipCurSuccinct.value2 > 0 ||
                attData.equipCurSuccinct.value3 > 0 || attData.equipCurSuccinct.value4 > 0);

            if (attData.equipCurSuccinct.value1 == 0 &&
                    attData.equipCurSuccinct.value2 == 0 &&
                    attData.equipCurSuccinct.value3 == 0 &&
                    attData.equipCurSuccinct.value4 == 0)
            {
                btnRefine.gameObject.SetActive(true);
            }
            else
            {
                // With pending values, the refine button is hidden when each value is zero or
                // above or its attribute is maxed. So it stays only when some unmaxed attribute
                // rolled negative: values 2, 0, -1, 0 with attribute 3 not maxed keep it shown.
                btnRefine.gameObject.SetActive(!(
                        (attData.equipCurSuccinct.value1 >= 0 || isValue1ReachMax)
                        && (attData.equipCurSuccinct.value2 >= 0 || isValue2ReachMax)
                        && (attData.equipCurSuccinct.value3 >= 0 || isValue3ReachMax)
                        && (attData.equipCurSuccinct.value4 >= 0 || isValue4ReachMax)));
            }

            // Must run before the branch below, because it sets refineAttIsFull and
            // refineAttIsUpHalf and may disable btnRefine.
            SetRefineAttHelpInfo();
            // Three layouts. If every attribute is full and the grade is below 5, the promotion
            // view shows. If the attributes are not full and the grade is 5 or lower, the refine
            // view shows. Otherwise, which means full at grade 5 or above, or any grade above 5,
            // the full-level view shows.
            if (refineAttIsFull)
            {
                objRefineAtt.SetActive(false);
                if (RefineHaveNextLevel())
                {
                    objFullLevel.SetActive(false);
                    objRefineUpLevel.SetActive(true);
                    // The promotion costs come from the template for the next grade; this is set
                    // before the two slot methods that read it.
                    promotionTempVO = StaticDataCenter.GetPromotionTempVOByGradeAndStage(equipDataInfo.equipTemplateVO.grade, attData.equipFinishSuccinct.grade + 1 ,(int)equipDataInfo.equipTemplateVO.isGold);
                    SetConsumeSelfEquipUI(equipDataInfo.equipTemplateVO, equipDataInfo.equipBagInfo.key);
                    SetPromotionUI();
                    if (refineAttIsUpHalf)
                    {
                        string curLevStr = StormLocalization.Get("EquipRefine_RefineFourAtt_CanUpLevel");
                        advanceTempDataCur = StaticDataCenter.GetAdvanceTemplateVO(equipDataInfo.equipBagInfo.equipId, attData.equipFinishSuccinct.grade);
                        advanceTempDataNext = StaticDataCenter.GetAdvanceTemplateVO(equipDataInfo.equipBagInfo.equipId, attData.equipFinishSuccinct.grade + 1);
                        // The attribute type comes from the current grade's advance row, then the
                        // next grade's row, then 0. The gain is the difference of the values
                        // divided by 100; for example, 1500 minus 1000 shows 5.
                        int cualVal = advanceTempDataCur != null ? advanceTempDataCur.succinct : (advanceTempDataNext != null ? advanceTempDataNext.succinct : 0);
                        int addVal = (advanceTempDataNext != null ? advanceTempDataNext.value : 0) - (advanceTempDataCur != null ? advanceTempDataCur.value : 0);
                        curLevStr += string.Format(StormLocalization.Get("EquipRefine_RefineFourAtt_CanUpLevel_AddAtt"), StormLocalization.Get("EquipRefineType" + cualVal), addVal / 100f);
                        objRefineCanUpNotice.text = curLevStr;
                    }
                    objRefineCanUpNotice.gameObject.SetActive(refineAttIsUpHalf);
                }
                else
                {
                    objFullLevel.SetActive(true);
                    objRefineUpLevel.SetActive(false);
                    objRefineCanUpNotice.gameObject.SetActive(false);
                }
            }
            else if (RefineHaveNextLevel() || attData.equipFinishSuccinct.grade == 5)
            {
                objRefineAtt.SetActive(true);
                objFullLevel.SetActive(false);
                objRefineUpLevel.SetActive(false);
                // At grade 5 there is no next grade, so no promotion hint is built.
                if (refineAttIsUpHalf && attData.equipFinishSuccinct.grade != 5)
                {
                    string curLevStr = StormLocalization.Get("EquipRefine_RefineFourAtt_CanUpLevel");
                    advanceTempDataCur = StaticDataCenter.GetAdvanceTemplateVO(equipDataInfo.equipBagInfo.equipId, attData.equipFinishSuccinct.grade);
                    advanceTempDataNext = StaticDataCenter.GetAdvanceTemplateVO(equipDataInfo.equipBagInfo.equipId, attData.equipFinishSuccinct.grade + 1);
                    int cualVal = advanceTempDataCur != null ? advanceTempDataCur.succinct : (advanceTempDataNext != null ? advanceTempDataNext.succinct : 0);
                    int addVal = (advanceTempDataNext != null ? advanceTempDataNext.value : 0) - (advanceTempDataCur != null ? advanceTempDataCur.value : 0);
                    curLevStr += string.Format(StormLocalization.Get("EquipRefine_RefineFourAtt_CanUpLevel_AddAtt"), StormLocalization.Get("EquipRefineType" + cualVal), addVal / 100f);
                    objRefineCanUpNotice.text = curLevStr;
                }
                objRefineCanUpNotice.gameObject.SetActive(refineAttIsUpHalf && attData.equipFinishSuccinct.grade != 5);
            }
            else
            {
                objRefineAtt.SetActive(false);
                objFullLevel.SetActive(true);
                objRefineUpLevel.SetActive(false);
                objRefineCanUpNotice.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Fills the second promotion slot with the spare-copy requirement, or with the replacement
    /// item when copies are short. It reads promotionTempVO, so it is called after that is set.
    /// </summary>
    public void SetConsumeSelfEquipUI(EquipTemplateVO equipTemp, long equipKey)
    {
        // The slot starts hidden; it is shown again only when promotionTempVO requires copies.
        objConsumeMaterial2.SetActive(false);
        if (equipDataInfo != null && equipDataInfo.equipTemplateVO != null && promotionTempVO != null)
        {
            // Counts copies of the same equipID other than equipKey, using BagDataCenter's rule
            // for which copies qualify.
            upLevEquipConsumeSuitNum = BagDataCenter.GetNoRefineAndStrengthEquipCountByID(equipTemp.equipID, equipKey);
            if (promotionTempVO.equipNum > 0)
            {
                upConsumeMaterial2.SetImage(equipDataInfo.equipTemplateVO.piture);
                upMaterialGrade2.spriteName = MUtils.GetQualityBgName((int)equipDataInfo.equipTemplateVO.grade, equipDataInfo.equipTemplateVO.isGold == 1);
                // When copies are short and enough replacement items are owned, the slot shows the
                // replacement item with a green count. When copies are short without a usable
                // replacement, the slot keeps the item's icon and shows a red copy count.
                if (upLevEquipConsumeSuitNum < promotionTempVO.equipNum)
                {
                    replaceUpItembundle = MaterialOriginPanel.GetCommonItemInfo(promotionTempVO.replaceItemType, promotionTempVO.replaceItemID, true);
                    if (promotionTempVO.replaceItemNum <= replaceUpItembundle.ownCount)
                    {
                        objConsumeMaterial2.SetActive(true);
                        upConsumeMaterial2.SetImage(replaceUpItembundle.iconID);
                        upConsumeMaterialNum2.text = string.Format("{0}/{1}", "[00ff00]" + replaceUpItembundle.ownCount.ToString() + "[-]", promotionTempVO.replaceItemNum.ToString());
                        upMaterialGrade2.spriteName = MUtils.GetQualityBgName(replaceUpItembundle.grade, replaceUpItembundle.isGoldPurpleHero);
                    }
                    else
                    {

                        upConsumeMaterialNum2.text = string.Format("{0}/{1}", "[ff0000]" + upLevEquipConsumeSuitNum.ToString() + "[-]", promotionTempVO.equipNum.ToString());
                    }
                }
                else
                {
                    upConsumeMaterialNum2.text = string.Format("{0}/{1}", "[00ff00]" + upLevEquipConsumeSuitNum.ToString() + "[-]", promotionTempVO.equipNum.ToString());
                }
                // The slot is shown whenever equipNum is positive, whichever branch ran.
                objConsumeMaterial2.SetActive(true);
            }
        }
    }

    private void Update()
    {
        // The countdown pauses while a request is pending, so auto rolls never overlap a wait.
        if ( isAutoRefine && !isWaitingResult )
        {
            autoRefineCounter--;
            if ( autoRefineCounter <= 0 )
            {
                AutoRefine();
            }
        }
    }

    /// <summary>
    /// 自动洗矿
    /// </summary>
    public void OnBtnAutoRefine()
    {
        // Auto mode needs a shown item with bag info.
        if ( equipDataInfo == null || equipDataInfo.equipBagInfo == null)
        {
            return;
        }

        // The flag is toggled before the other checks. If a request is still pending, auto mode
        // stays on without sending anything, and Update continues once isWaitingResult is cleared.
        isAutoRefine = !isAutoRefine;
        if ( isAutoRefine )
        {
            if ( isWaitingResult )
            {
                return;
            }

            // The button's child label is fetched so it can show the cancel text; AutoRefineEnd
            // later restores it.
            labelAutoRefine = btnAutoRefine.GetComponentInChildren<UILabel>();
            if ( labelAutoRefine != null)
            {
                labelAutoRefine.text = StormLocalization.Get("Id_General_Cancel");
            }

            // Set before Refine so Update does not fire at the same time. If Refine returns false,
            // AutoRefineEnd clears the flag again.
            isWaitingResult = true;
            if ( Refine())
            {
                // The first roll starts the count that the summary in AutoRefineEnd reports.
                autoRefineTimes = 1;
            }
            else
            {
                //这一次重铸不成功，停止自动重铸
                AutoRefineEnd();
            }
        }
        else
        {
            // Turning auto mode off: isAutoRefine is already false, and the summary and reset run
            // only when the label was fetched during an earlier start.
            if ( labelAutoRefine != null)
            {
                AutoRefineEnd();
            }
        }
    }

    /// <summary>
    /// 停止自动重铸
    /// </summary>
    private void AutoRefineEnd()
    {
        // Restores the button text, then pops a summary formatted with autoRefineTimes and
        // refineTimes.
        if ( labelAutoRefine != null)
        {
            labelAutoRefine.text = StormLocalization.Get("EquipmentRefining_Auto");
        }

        string totalText = string.Format(StormLocalization.Get("EquipmentRefining_Auto_totalXY"), autoRefineTimes, refineTimes);
        Debug.Log(totalText);
        UIPopTipsManager.PopText(totalText, false, "ffffff");

        // Clearing both flags stops Update's loop and re-enables the manual buttons, which return
        // early while isAutoRefine is set.
        isAutoRefine = false;
        isWaitingResult = false;

    }

    /// <summary>
    /// 发送请求重铸的协议,根据反馈的结果再继续重铸
    /// </summary>
    private void AutoRefine()
    {
        float attVal = 0;

        //全部属性都到最大值了
        if ( isValue1ReachMax && isValue2ReachMax && isValue3ReachMax && isValue4ReachMax)
        {
            AutoRefineEnd();
            return;
        }

        //未达到最大值的属性，累加其本次洗炼结果
        if (!isValue1ReachMax)
        {
            attVal += attData.equipCurSuccinct.value1;
            attVal *= 100;
        }
        if (!isValue2ReachMax)
        {
            attVal += attData.equipCurSuccinct.value2;
            attVal *= 100;
        }
        if (!isValue3ReachMax)
        {
            attVal += attData.equipCurSuccinct.value3;
            attVal *= 100;
        }
        if (!isValue4ReachMax)
        {
            attVal += attData.equipCurSuccinct.value4;
        }
        // A positive total sends a confirm request with false instead of a roll and does not count
        // as a roll. A zero or negative total requests a new roll and counts it. Either way
        // isWaitingResult pauses Update until the next data callback.
        if (attVal > 0)
        {
            isWaitingResult = true;
            EquipCGMessage.CG_SuccinctConfirm_Equip(equipDataInfo.equipBagInfo.key, false);
        }
        else
        {
            isWaitingResult = true;
            if ( Refine())
            {
                autoRefineTimes++;
            }
            else
            {
                //这一次重铸不成功，停止自动重铸
                AutoRefineEnd();
            }
        }
    }

    /// <summary>
    /// 点击了洗炼按钮
    /// </summary>
    public void OnBtnRefineClicked()
    {
        // Manual rolls are ignored while auto mode runs.
        if (isAutoRefine)
        {
            return;
        }
        Refine();
    }

    /// <summary>
    /// 洗炼
    /// </summary>
    /// <returns>如果已经发请求了就返回true</returns>
    private bool Refine()
    {
        // Returns true only when a roll request is sent. A missing item or an unknown type returns
        // false, and a missing resource opens MaterialOriginPanel for that resource and also
        // returns false.
        if (equipDataInfo != null && equipDataInfo.equipBagInfo != null)
        {
            switch (curSelectType)
            {
                case 1:
                    {
                        // Type 1 costs only stones.
                        if (ownRefineStoneNum < consumeTempVO1.itemNum1 * refineTimes)
                        {
                            ItemTemplateVO tmp = ItemTemplateVODataCenter.GetTemplateVO(consumeTempVO1.itemID1, true);
                            if (tmp != null)
                            {
                                UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", tmp.itmeID,consumeTempVO1.itemType1);
                            }
                            else
                            {
                                Debug.LogError("itemID not exists,   id=" + consumeTempVO1.itemID1);
                            }
                        }
                        else
                        {
                            // The last argument is true for manual rolls and false during auto
                            // mode.
                            EquipCGMessage.CG_Succinct_Equip(equipDataInfo.equipBagInfo.key, curSelectType, refineTimes, !isAutoRefine);
                            return true;
                        }
                    }
                    break;
                case 2:
                    {
                        // Type 2 checks gold before stones, so a shortage of both opens the gold
                        // source first.
                        if (RoleDataCenter.roleInfoData.roleResBean.gold < consumeTempVO2.itemNum2 * refineTimes)
                        {
                            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, EItemType.Gold);
                        }
                        else if (ownRefineStoneNum < consumeTempVO2.itemNum1 * refineTimes)
                        {
                            ItemTemplateVO tmp = ItemTemplateVODataCenter.GetTemplateVO(consumeTempVO2.itemID1, true);
                            if (tmp != null)
                            {
                                UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", tmp.itmeID,consumeTempVO2.itemType1);
                            }
                            else
                            {
                                Debug.LogError("itemID not exists,     id=" + consumeTempVO2.itemID1);
                            }
                        }
                        else
                        {
                            EquipCGMessage.CG_Succinct_Equip(equipDataInfo.equipBagInfo.key, curSelectType, refineTimes, !isAutoRefine);
                            return true;
                        }
                    }
                    break;
                case 3:
                    {
                        // Type 3 checks diamonds before stones in the same way.
                        if (RoleDataCenter.roleInfoData.roleResBean.diamond < consumeTempVO3.itemNum2 * refineTimes)
                        {
                            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, EItemType.Diamond);
                        }
                        else if (ownRefineStoneNum < consumeTempVO3.itemNum1 * refineTimes)
                        {
                            ItemTemplateVO tmp = ItemTemplateVODataCenter.GetTemplateVO(consumeTempVO3.itemID1, true);
                            if (tmp != null)
                            {
                                UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", tmp.itmeID,consumeTempVO3.itemType1);
                            }
                            else
                            {
                                Debug.LogError("itemID not exists,     id=" + consumeTempVO3.itemID1);
                            }
                        }
                        else
                        {
                            EquipCGMessage.CG_Succinct_Equip(equipDataInfo.equipBagInfo.key, curSelectType, refineTimes, !isAutoRefine);
                            return true;
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        return false;
    }

    /// <summary>
    /// 点击了替换新属性
    /// </summary>
    public void OnBtnReplaceClicked()
    {
        if (isAutoRefine)
        {
            return;
        }
        RefineReplace();
    }

    /// <summary>
    /// 替换新属性
    /// </summary>
    private void RefineReplace()
    {
        if (equipDataInfo != null && equipDataInfo.equipBagInfo != null)
        {
			// The success animation on each attribute row plays before the confirm request with
			// true is sent.
			OnReplaceAttributeOK();
			EquipCGMessage.CG_SuccinctConfirm_Equip(equipDataInfo.equipBagInfo.key, true);
        }
    }

    public void OnBtnUpLevelClicked()
    {
        // Checks run in order: first copies or the replacement, then the first material. The first
        // shortfall opens its source panel and stops.
        if (promotionTempVO != null && equipDataInfo != null && equipDataInfo.equipBagInfo != null)
        {
            if (upLevEquipConsumeSuitNum < promotionTempVO.equipNum)
            {
                //空或者数量不够
                if (replaceUpItembundle == null || replaceUpItembundle.ownCount < promotionTempVO.replaceItemNum)
                {
                    UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", equipDataInfo.equipBagInfo.equipId, EItemType.EquipmentAndDebris);
                    return;
                }
            }
            // objConsumeMaterial1Count is the value stored by the last SetPromotionUI for this
            // promotion.
            if (objConsumeMaterial1Count < promotionTempVO.itmeNum1)
            {
                UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", promotionTempVO.itmeID1, promotionTempVO.itmeType1);
                return;
            }
            EquipCGMessage.CG_SuccinctPromotion_Equip(equipDataInfo.equipBagInfo.key, true);
        }
    }

    /// <summary>
    /// 点击了一次洗炼次数选项
    /// </summary>
    public void OnBtnChooseRefine1TimesClicked()
    {
        if (isAutoRefine)
        {
            return;
        }
        SetRefineTimes(1);
        objChooseRefineTimes.SetActive(false);
    }

    /// <summary>
    /// 点击了5次洗炼次数选项
    /// </summary>
    public void OnBtnChooseRefine5TimesClicked()
    {
        if (isAutoRefine)
        {
            return;
        }
        SetRefineTimes(5);
        objChooseRefineTimes.SetActive(false);
    }

    /// <summary>
    /// 点击了10次洗炼次数选项
    /// </summary>
    public void OnBtnChooseRefine10TimesClicked()
    {
        if (isAutoRefine)
        {
            return;
        }
        SetRefineTimes(10);
        objChooseRefineTimes.SetActive(false);
    }

    /// <summary>
    /// Tab切换
    /// </summary>
    /// <param name="curSel">当前选择的</param>
    public void OnTabSelected(int curSel)
    {
        if (isAutoRefine)
        {
            // During auto mode the tab is reverted to the running type; _curSelect is zero-based,
            // so type 2 means tab 1.
            if (tabCtrl._curSelect != curSelectType - 1)
            {
                tabCtrl.SelectTab(curSelectType - 1);
            }
            return;
        }
        // Maps the zero-based tab to payment types 1 to 3.
        curSelectType = curSel + 1;
    }

    /// <summary>
    /// 单击了关闭洗炼选项面板的按钮
    /// </summary>
    public void OnBtnCloseChooseRefineClicked()
    {
        objChooseRefineTimes.SetActive(false);
    }

    public void OnBtnOpenChooseRefineClicked()
    {
        if (isAutoRefine)
        {
            return;
        }
        // Toggles the times panel and swaps the two arrows so the arrow matches the panel's state.
        if (objChooseRefineTimes.activeInHierarchy)
        {
            objChooseRefineTimes.SetActive(false);
            objChooseRefineArrowUp.SetActive(true);
            objChooseRefineArrowDown.SetActive(false);
        }
        else
        {
            objChooseRefineTimes.SetActive(true);
            objChooseRefineArrowUp.SetActive(false);
            objChooseRefineArrowDown.SetActive(true);
        }
    }

    /// <summary>
    /// 设置属性洗炼的帮助信息
    /// </summary>
    private void SetRefineAttHelpInfo()
    {
        // The level hint and button state are reset first, so they reflect only this call's limit
        // row.
        lblCanContinueRefineLev.gameObject.SetActive(false);
        btnRefine.isEnabled = true;
        int limit1 = succinctTempVO.limit1;
        int limit2 = succinctTempVO.limit2;
        int limit3 = succinctTempVO.limit3;
        int limit4 = succinctTempVO.limit4;
        // The grade's limit row raises each base limit. Example: a limit of 200 with
        // succinctStagelimit 500000 becomes (int)(200 × 1.5) = 300. With no row, the base limits
        // are used.
        SuccinctslimitTemplateVO slimitTempVO = SuccinctslimitTemplateVODataCenter.GetTemplateVO(attData.equipFinishSuccinct.grade, false);
        if (slimitTempVO != null)
        {
            limit1 = (int)((float)limit1 * (1 + slimitTempVO.succinctStagelimit / 1000000f));
            limit2 = (int)((float)limit2 * (1 + slimitTempVO.succinctStagelimit / 1000000f));
            limit3 = (int)((float)limit3 * (1 + slimitTempVO.succinctStagelimit / 1000000f));
            limit4 = (int)((float)limit4 * (1 + slimitTempVO.succinctStagelimit / 1000000f));
            // If the role's level is below the row's succinctLimitLv, the required level is shown
            // and rolling is disabled.
            if (slimitTempVO.succinctLimitLv > RoleDataCenter.roleInfoData.roleInfoBean.lv)
            {
                lblCanContinueRefineLev.gameObject.SetActive(true);
                lblCanContinueRefineLev.text = string.Format(StormLocalization.Get("EquipRefine_Get{0}Lev_CanContinue"), slimitTempVO.succinctLimitLv);
                btnRefine.isEnabled = false;
            }
        }

        // Integer division halves the summed limits. Example: limits of 100 each give 200, so a
        // kept sum of 201 counts as past half and 200 does not.
        refineAttIsUpHalf = (attData.equipFinishSuccinct.curValue1 + attData.equipFinishSuccinct.curValue2 + attData.equipFinishSuccinct.curValue3
            + attData.equipFinishSuccinct.curValue4) > ((limit1 + limit2 + limit3 + limit4) / 2);

        // Full only when each kept value is at or above its scaled limit; one value below makes
        // this false.
        refineAttIsFull = !(attData.equipFinishSuccinct.curValue1 < limit1
            || attData.equipFinishSuccinct.curValue2 < limit2
            || attData.equipFinishSuccinct.curValue3 < limit3
            || attData.equipFinishSuccinct.curValue4 < limit4);
    }

    /// <summary>
    /// 属性洗炼满的时候，是否还有下一级进度
    /// </summary>
    /// <returns></returns>
    private bool RefineHaveNextLevel()
    {
        // Besides returning whether a next grade exists, this shows the level hint and enables or
        // disables upLevelBtn. It returns true for any grade below 5, even without a limit row.
        lblCanLevelUpLev.gameObject.SetActive(false);
        if (attData.equipFinishSuccinct.grade < 5)
        {
            SuccinctslimitTemplateVO slimitTempVO = SuccinctslimitTemplateVODataCenter.GetTemplateVO(attData.equipFinishSuccinct.grade + 1, false);
            if (slimitTempVO != null)
            {
                if (slimitTempVO.succinctLimitLv > RoleDataCenter.roleInfoData.roleInfoBean.lv)
                {
                    lblCanLevelUpLev.gameObject.SetActive(true);
                    lblCanLevelUpLev.text = string.Format(StormLocalization.Get("EquipRefine_Get{0}Lev_CanLevelUp"), slimitTempVO.succinctLimitLv);
                    upLevelBtn.isEnabled = false;
                }
                else
                {
                    upLevelBtn.isEnabled = true;
                }
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// 装备进阶材料  公用的
    /// </summary>
    /// <param name="trans"></param>
    public void OnPromotionMaterialClicked(UIButton trans)
    {
        // Opens the source panel for the first promotion material.
        if (promotionTempVO != null)
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", promotionTempVO.itmeID1, promotionTempVO.itmeType1);
        }
    }

    /// <summary>
    /// 进阶材料装备整装
    /// </summary>
    /// <param name="trans"></param>
    public void OnPromotionSelfMaterialClicked(UIButton trans)
    {
        if (equipDataInfo != null && equipDataInfo.equipTemplateVO != null && promotionTempVO != null)
        {
            // When copies are short but enough replacement items are owned, the replacement's
            // source opens; otherwise the item's own source opens.
            if (upLevEquipConsumeSuitNum < promotionTempVO.equipNum && promotionTempVO.replaceItemNum <= replaceUpItembundle.ownCount)
            {
                UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", promotionTempVO.replaceItemID, promotionTempVO.replaceItemType);
                return;
            }
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", equipDataInfo.equipBagInfo.equipId, EItemType.EquipmentAndDebris);
        }
    }

	public void OnReplaceAttributeOK()
	{
		// Plays the success animation on each attribute row.
		foreach (var item in refineAtts) {
			item.PlaySuccessAnimation();
		}
    }

    public void OnRefineSucced()
    {
        // The tip is parented to this panel and given unit scale before ShowTips moves it toward
        // tipsEndPoint.
        GameObject temp = GameObject.Instantiate(prefabSuccessTips) as GameObject;
        temp.transform.parent = transform;
        temp.transform.localScale = new Vector3(1f, 1f, 1f);
        UIEquipEnhanceSuccessTips tips = temp.GetComponent<UIEquipEnhanceSuccessTips>();
        tips.ShowTips(StormLocalization.Get("BaptizeSuccess"), tipsEndPoint);
    }

    public void OnReplaceSuccedEffect()
    {
        // Plays the refine success effect on each attribute row in list order.
        for (int i = 0; i < refineAtts.Count; i++)
        {
            refineAtts[i].PlayRefineSuccessEffect();
        }
    }
}
