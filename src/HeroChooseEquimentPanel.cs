/*
 * Lets the player pick an equipment piece, ornament or artifact for one slot of one hero. SetData
 * stores the slot, hero key and reposition flag, hides the two unused grids, hands the slot data
 * to one detail page and subscribes the matching Update*UI method to the data center. Each Update
 * method reads the hero's current item, builds and sorts the bag list, moves the current item to
 * the front, fills the grid and restores the selection. Pause and close drop every callback, and
 * resume subscribes again from the stored slot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroChooseEquimentPanel : UIPanelCtrlBase {
	/// <summary>
	/// Key of the hero being edited. SetData sets it, the static BagListSortFunc reads it, and
	/// _OnClose resets it to 0.
	/// </summary>
	public static long HeroKey;

	/// <summary>
	/// Set by SetData. Each Update*UI passes it to one grid fill and then clears it, so only the
	/// first fill after SetData gets it.
	/// </summary>
	private bool isRepositonGrid = false;

	public HeroChooseEquimentOrnamentPage ornamentDetailPage;
	public HeroChooseEquimentEquipPage equipDetailPage;
	public HeroChooseEquimentArtifactPage artifactDetailPage;

	public UISuperGrid gridEquip;
	public GameObject prefabEquipmentListItem;

	public UISuperGrid gridOrnament;
	public GameObject prefabOrnamentListItem;

	public UISuperGrid gridArtifact;
	public GameObject prefabArtifactListItem;

	/// <summary>
	/// Slot passed to SetData, kept so _OnResume can choose the same subscription branch again.
	/// </summary>
	private EmEquipPosition equipPosition;

	/// <summary>
	/// Set to the last instance that ran Awake. The static EquipSortFunc and OrnamentSortFunc reach
	/// the edited hero through it.
	/// </summary>
	public static HeroChooseEquimentPanel instance;
	void Awake()
	{
		instance = this;
	}
	protected override void _OnOpen (params object[] obj)
	{
		// Needs the slot, the slot data and a HeroData. An optional fourth bool asks for grid
		// repositioning and defaults to false.
		if (obj.Length < 3)
		{
			Debug.LogError("param error");
			return;		
		}

		// obj[0] is unboxed as int and then cast to the slot enum. obj[1] must be the data type
		// that SetData's branch for that slot casts it to, or the cast throws.
		SetData((EmEquipPosition)((int)obj[0]), obj[1], (HeroData)obj[2], obj.Length > 3 ? (bool)obj[3] : false);

		// The talk panel stays closed while this panel is open, and _OnClose opens it again.
		UIPanelManagerGlobal.GetInstance().ClosePanel("UITalkPanel",false);
	}
	protected override void _OnClose ()
	{
		// Drops all six callbacks first, so no later data update redraws or closes this panel
		// after it has closed.
		RequestDataFromDataCenter(false);
		// With the remembered selections cleared, the next open starts on row 0, because
		// Select*DataItem(null) picks the first row.
		equipDetailPage.curSlectedEquipData = null;
		ornamentDetailPage.curSlectedOrnamentData = null;
		artifactDetailPage.curSlectedArtifactData = null;

		HeroKey = 0;

		UIPanelManagerGlobal.GetInstance().OpenPanel("UITalkPanel");
	}

	/// <summary>
	/// Branch order matters. MUtils.IsEquip is tested before the "&lt; 7" test, so any slot it
	/// accepts goes to the equipment page whatever its value. A slot matching no branch feeds no
	/// page but still reaches the artifact subscription below.
	/// </summary>
	public void SetData (EmEquipPosition pos, object data, HeroData herodata,bool isrepositon)
	{
		equipPosition = pos;
		// Stored before the list is built, because BagListSortFunc compares bag items against this
		// static key.
		HeroKey = herodata.heroServerData.key;
		isRepositonGrid = isrepositon;

		if (!gameObject.activeSelf)
			gameObject.SetActive(true);

		if (MUtils.IsEquip(pos))
		{
			gridOrnament.gameObject.SetActive(false);
			gridArtifact.gameObject.SetActive(false);
			equipDetailPage.SetData(pos, (EquipDataInfo)data, herodata);
			ornamentDetailPage.CloseThisPanel();
			artifactDetailPage.CloseThisPanel();
			// Resets the click flag so the first data callback after opening redraws the list
			// instead of closing the panel.
			equipDetailPage.isEquipBtnClicked = false;
		} 
		else if ((int)pos < 7)
		{
			gridEquip.gameObject.SetActive(false);
			gridArtifact.gameObject.SetActive(false);
			ornamentDetailPage.SetData(pos, (OrnamentDataInfo)data, herodata);
			equipDetailPage.CloseThisPanel();
			artifactDetailPage.CloseThisPanel();
			ornamentDetailPage.isEquipBtnClicked = false;
		}
		else if (pos == EmEquipPosition.SHENQI)
		{
			gridEquip.gameObject.SetActive(false);
			gridOrnament.gameObject.SetActive(false);
			artifactDetailPage.SetData(pos,(ArtifactDataInfo)data,herodata);
			equipDetailPage.CloseThisPanel();
			ornamentDetailPage.CloseThisPanel();
			artifactDetailPage.isArtifactBtnClicked = false;
		}
		
		// Uses the same two tests as the branches above, so the grid that gets filled matches the
		// page that got the data.
		RequestDataFromDataCenter(true, MUtils.IsEquip(pos), (int)pos < 7);
	}

	/// <summary>
	/// With active true, one callback set is subscribed, with equipment taking priority over
	/// ornament and artifact as the fallback. With active false, all six callbacks are removed
	/// whatever the flags say, so callers pass only false when unsubscribing.
	/// </summary>
	private void RequestDataFromDataCenter(bool active, bool isEquip = true, bool isOrnament = false)
	{
		if (active)
		{
			if (isEquip)
			{
				// All three data types feed the same UpdateEquipUI. A change to the hero list, the
				// slot contents or the refine data rebuilds the whole equipment list.
				DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, UpdateEquipUI, true);
				DynamicDataCenter.RequestData(EmDataType.EQUIP_IN_SLOT, UpdateEquipUI, true);
				DynamicDataCenter.RequestData(EmDataType.EQUIP_REFINE_DATA, UpdateEquipUI, true);
			}
			else if(isOrnament)
			{
				DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, UpdateOrnamentUI, true);
				DynamicDataCenter.RequestData(EmDataType.ORNAMENT_IN_SLOT, UpdateOrnamentUI, true);
			}
			else
			{
				DynamicDataCenter.RequestData (EmDataType.ArtifactData, UpdateArtifactUI, true);
			}
		}
		else
		{
			DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, UpdateEquipUI);
			DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_IN_SLOT, UpdateEquipUI);
			DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_REFINE_DATA, UpdateEquipUI);

			DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, UpdateOrnamentUI);
			DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENT_IN_SLOT, UpdateOrnamentUI);
			DynamicDataCenter.RemoveCallBack(EmDataType.ArtifactData, UpdateArtifactUI);
		}
	}
	
	/// <summary>
	/// After an equip click on the artifact page, the next artifact data update counts as the
	/// result of that click and closes the panel instead of redrawing.
	/// </summary>
	private void UpdateArtifactUI(params object[] objs)
	{
		if(artifactDetailPage.isArtifactBtnClicked)
		{
			artifactDetailPage.isArtifactBtnClicked = false;
			CloseClick();
			return;
		}
		
		// The current artifact is found by hero key. Without a hero server record it is null, and
		// PopTargetArtifactTop then leaves the order alone.
		if(artifactDetailPage.heroData != null && artifactDetailPage.heroData.heroServerData != null)
		{
			artifactDetailPage.artifactData = ArtifactDataCenter.GetArtifactOnHero(artifactDetailPage.heroData.heroServerData.key);
		}
		else
		{
			artifactDetailPage.artifactData = null;
		}
		
		List<ArtifactDataInfo> ardatas = new List<ArtifactDataInfo>();
		// Lists only artifacts whose template owner equals the hero's base hero ID.
		foreach(ArtifactDataInfo data in ArtifactDataCenter.GetServerArtifactList())
		{
			if(artifactDetailPage.heroData.heroTmpl.baseheroID == data.artifactTempVO.ownHero)
			{
				ardatas.Add(data);
			}
		}
		// Sorting comes before the pop, so the current artifact ends up first and the rest keep
		// the BagListSortFunc order.
		ardatas.Sort(BagListSortFunc);
		
		PopTargetArtifactTop(ref ardatas, artifactDetailPage.artifactData);
		
		gridArtifact.gameObject.SetActive(true);
		gridArtifact.SetInfoList<ArtifactDataInfo>(ardatas, prefabArtifactListItem, false, isRepositonGrid);
		// Cleared after one use, so later data refreshes fill the grid without repositioning.
		isRepositonGrid  = false;
		// Grid row clicks reach SelectArtifactDataItem by its name on this game object.
		gridArtifact.SetCallBackFunction(gameObject, "SelectArtifactDataItem",true);
		
		// The null-selection path reads row 0, so selection is skipped for an empty list.
		if (ardatas.Count != 0)
			SelectArtifactDataItem(artifactDetailPage.curSlectedArtifactData);
	}
	
	/// <summary>
	/// Artifacts on the edited hero come first. Then come artifacts on other heroes, ordered by
	/// descending hero key. Unequipped artifacts (key 0) follow, ordered by grade, level and
	/// artifact ID, all descending.
	/// </summary>
	public static int BagListSortFunc(ArtifactDataInfo OrnamentA, ArtifactDataInfo OrnamentB)
	{
		if (HeroKey == OrnamentA.artifactBagInfo.heroKey)
			return -1;
		if (HeroKey == OrnamentB.artifactBagInfo.heroKey)
			return 1;

		if (OrnamentA.artifactBagInfo.heroKey != 0 || OrnamentB.artifactBagInfo.heroKey != 0)
		{
			// Example: A is on hero 5 and B is unequipped (key 0). 0.CompareTo(5) is -1, so A
			// sorts first. With positive keys, any worn artifact precedes every unworn one.
			return OrnamentB.artifactBagInfo.heroKey.CompareTo(OrnamentA.artifactBagInfo.heroKey);
		}
		
		if (OrnamentA.artifactBagInfo != null && OrnamentB.artifactBagInfo != null
			&& OrnamentA.artifactBagInfo.artifactGrade != OrnamentB.artifactBagInfo.artifactGrade)
			return OrnamentB.artifactBagInfo.artifactGrade.CompareTo(OrnamentA.artifactBagInfo.artifactGrade);
		
		if (OrnamentA.artifactBagInfo != null && OrnamentB.artifactBagInfo != null 
			&& OrnamentA.artifactBagInfo.lv != OrnamentB.artifactBagInfo.lv)
			return OrnamentB.artifactBagInfo.lv.CompareTo(OrnamentA.artifactBagInfo.lv);
		
		return OrnamentB.artifactTempVO.artifactID.CompareTo(OrnamentA.artifactTempVO.artifactID);
	}

	protected override void _OnPause ()
	{
		RequestDataFromDataCenter(false);
	}

	protected override void _OnResume ()
	{
		// Rebuilds the subscription from the stored slot with the same tests as SetData.
		RequestDataFromDataCenter(true, MUtils.IsEquip(equipPosition), (int)equipPosition < 7);
	}

	/// <summary>
	/// Follows the same flow as UpdateArtifactUI. A pending equip click closes the panel; otherwise
	/// the current item, the bag list and the selection are rebuilt.
	/// </summary>
	private void UpdateEquipUI(params object[] objs)
	{
		if(equipDetailPage.isEquipBtnClicked)
		{
			equipDetailPage.isEquipBtnClicked = false;
			CloseClick();
			return;
		}

		if(equipDetailPage.heroData != null && equipDetailPage.heroData.heroServerData != null)
		{
			// The current equipment is the item the hero wears in this slot, looked up by slot and
			// hero key.
			equipDetailPage.equipData = BagDataCenter.GetEquipsInHeroPosition(equipDetailPage.equipPosition,
		                                                            equipDetailPage.heroData.heroServerData.key);
		}
		else
		{
			equipDetailPage.equipData = null;
		}

		// The bag list is filtered by slot. Each item refreshes its ownHeroSortValue before
		// sorting, because EquipSortFunc compares that value.
		List<EquipDataInfo> eqdatas = BagDataCenter.GetEquipsInBag(equipDetailPage.equipPosition);
		foreach(var data in eqdatas)
		{
			data.UpdateSortValue();
		}
		eqdatas.Sort(EquipSortFunc);

		// Passed by ref because PopTargetEquipmentTop may swap in a new list. The grid must
		// receive the list only after this call.
		PopTargetEquipmentTop(ref eqdatas, equipDetailPage.equipData);

		gridEquip.gameObject.SetActive(true);
		gridEquip.SetInfoList<EquipDataInfo>(eqdatas, prefabEquipmentListItem, false, isRepositonGrid);
		isRepositonGrid  = false;
		gridEquip.SetCallBackFunction(gameObject, "SelectEquipDataItem",true);

		if (eqdatas.Count != 0)
			SelectEquipDataItem(equipDetailPage.curSlectedEquipData);
	}

	/// <summary>
	/// Items on the edited hero come first, then items with a fate link to that hero. When either
	/// item is worn, ownHeroSortValue decides, descending. After that come equipType ascending;
	/// grade, refine level and level descending; and finally equipId descending. Reads the hero
	/// through instance, so the equipment page must already have its heroData.
	/// </summary>
	private static int EquipSortFunc(EquipDataInfo equipA, EquipDataInfo equipB)
	{
		if (equipA.equipBagInfo.heroKey == instance.equipDetailPage.heroData.heroServerData.key)
			return -1;
		if (equipB.equipBagInfo.heroKey == instance.equipDetailPage.heroData.heroServerData.key)
			return 1;

		// 排序同一类型的装备，召唤师佩戴优先
		bool isFirstEquipMatchHero = HeroDataCenter.IsEquimentHasFateWithHero(
			(int)instance.equipDetailPage.heroData.heroServerData.heroId, equipA.equipBagInfo.equipId);
		bool isSecondEquipMatchHero = HeroDataCenter.IsEquimentHasFateWithHero(
			(int)instance.equipDetailPage.heroData.heroServerData.heroId, equipB.equipBagInfo.equipId);
		// Only decides when exactly one item has a fate link. When both or neither match, the
		// later keys decide.
		if (isFirstEquipMatchHero && isFirstEquipMatchHero != isSecondEquipMatchHero)
		{
			return -1;
		}
		else if (isSecondEquipMatchHero && isFirstEquipMatchHero != isSecondEquipMatchHero)
		{
			return 1;
		}
		// ownHeroSortValue is compared only when at least one of the two items is worn. Two unworn
		// items go straight to equipType.
		if (equipA.equipBagInfo.heroKey != 0 || equipB.equipBagInfo.heroKey != 0)
		{
			if (equipB.ownHeroSortValue != equipA.ownHeroSortValue)
			{
				return equipB.ownHeroSortValue.CompareTo(equipA.ownHeroSortValue);
			}
		}

		// Ascending equipType keeps items of one type together, with type 1 before type 3.
		if (equipA.equipTemplateVO.equipType != equipB.equipTemplateVO.equipType)
			return equipA.equipTemplateVO.equipType.CompareTo(equipB.equipTemplateVO.equipType);
		
		if (equipA.equipTemplateVO.grade != equipB.equipTemplateVO.grade)
			return -1 * equipA.equipTemplateVO.grade.CompareTo(equipB.equipTemplateVO.grade);

		// The refine level is looked up by item key in BagDataCenter on every comparison.
		int levelA = BagDataCenter.GetEquipRefineLev(equipA.equipBagInfo.key);
		int levelB = BagDataCenter.GetEquipRefineLev(equipB.equipBagInfo.key);
		if (levelA != levelB)
			return -1 * levelA.CompareTo(levelB);

		if (equipA.equipBagInfo.lv != equipB.equipBagInfo.lv)
			return -1 * equipA.equipBagInfo.lv.CompareTo(equipB.equipBagInfo.lv);
		
		if (equipA.equipBagInfo.equipId != equipB.equipBagInfo.equipId)
			return equipB.equipBagInfo.equipId.CompareTo(equipA.equipBagInfo.equipId);
		
		return 0;
	}

	/// <summary>
	/// Follows the same flow as UpdateEquipUI, for ornaments of the stored slot's type.
	/// </summary>
	private void UpdateOrnamentUI(params object[] objs)
	{
		if(ornamentDetailPage.isEquipBtnClicked)
		{
			ornamentDetailPage.isEquipBtnClicked = false;
			CloseClick();
			return;
		}

		if(ornamentDetailPage.heroData != null && ornamentDetailPage.heroData.heroServerData != null)
		{
			ornamentDetailPage.ornamentData = OrnamentDataCenter.GetShiPingInHeroPosition(
				ornamentDetailPage.equipPosition, ornamentDetailPage.heroData.heroServerData.key);
		}
		else
		{
			ornamentDetailPage.ornamentData = null;
		}

		// The ornament bag list is filtered by the page's slot type. Each entry refreshes its hero
		// sort value before sorting.
		List<OrnamentDataInfo> ordatas = OrnamentDataCenter.GetShiPingsInBagByType(ornamentDetailPage.equipPosition);
		foreach(var data in ordatas)
		{
			data.UpdateHeroSortValue();
		}
		ordatas.Sort(OrnamentSortFunc);

		// Passed by ref because the pop can replace the list. The grid is filled from the list
		// returned here.
		PopTargetOrnamentTop(ref ordatas, ornamentDetailPage.ornamentData);

		gridOrnament.gameObject.SetActive(true);
		gridOrnament.SetInfoList<OrnamentDataInfo>(ordatas, prefabOrnamentListItem, false, isRepositonGrid);
		isRepositonGrid  = false;
		gridOrnament.SetCallBackFunction(gameObject, "SelectOrnamentDataItem",true);

		if (ordatas.Count != 0)
			SelectOrnamentDataItem(ornamentDetailPage.curSlectedOrnamentData);
	}

	/// <summary>
	/// Ornaments on the edited hero come first, then ornaments with a fate link. After that the
	/// order is hero key, grade, refine level and level, all descending. Full ties return 0.
	/// </summary>
	private static int OrnamentSortFunc(OrnamentDataInfo ornamentA, OrnamentDataInfo ornamentB)
	{
		if (ornamentA.OrnamentBagInfo.heroKey == instance.ornamentDetailPage.heroData.heroServerData.key)
			return -1;
		if (ornamentB.OrnamentBagInfo.heroKey == instance.ornamentDetailPage.heroData.heroServerData.key)
			return 1;

		// 排序同一类型的装备，召唤师佩戴优先
		bool isFirstOrnamentMatchHero = HeroDataCenter.IsEquimentHasFateWithHero(
			(int)instance.ornamentDetailPage.heroData.heroServerData.heroId, ornamentA.ornamentsTempVO.ornamentsID);
		bool isSecondOrnamentMatchHero = HeroDataCenter.IsEquimentHasFateWithHero(
			(int)instance.ornamentDetailPage.heroData.heroServerData.heroId, ornamentB.ornamentsTempVO.ornamentsID);
		if (isFirstOrnamentMatchHero && isFirstOrnamentMatchHero != isSecondOrnamentMatchHero)
		{
			return -1;
		}
		else if (isSecondOrnamentMatchHero && isFirstOrnamentMatchHero != isSecondOrnamentMatchHero)
		{
			return 1;
		}
		if (ornamentA.OrnamentBagInfo.heroKey != ornamentB.OrnamentBagInfo.heroKey)
		{
			// Hero keys themselves are compared descending. With positive keys, 9 comes before 4,
			// which comes before the unequipped 0.
			return -1 * ornamentA.OrnamentBagInfo.heroKey.CompareTo(ornamentB.OrnamentBagInfo.heroKey);
		}

		if (ornamentA.ornamentsTempVO.grade != ornamentB.ornamentsTempVO.grade)
			return -1 * ornamentA.ornamentsTempVO.grade.CompareTo(ornamentB.ornamentsTempVO.grade);

		if (ornamentA.OrnamentBagInfo.refinelv != ornamentB.OrnamentBagInfo.refinelv)
			return -1 * ornamentA.OrnamentBagInfo.refinelv.CompareTo(ornamentB.OrnamentBagInfo.refinelv);

		if (ornamentA.OrnamentBagInfo.lv != ornamentB.OrnamentBagInfo.lv)
			return -1 * ornamentA.OrnamentBagInfo.lv.CompareTo(ornamentB.OrnamentBagInfo.lv);

		return 0;
	}

	/// <summary>
	/// The grid calls this on a row click. The clicked control's index and data go straight into
	/// the selection.
	/// </summary>
	private void SelectArtifactDataItem(HeroChooseArtifactDetailedItemCtrl ctrl)
	{
		SelectArtifactDataItemInfo(ctrl.nDataIndex, ctrl.artifactData);
	}
	/// <summary>
	/// Restores a selection after a refill. A null selection picks row 0. A key found in the grid
	/// selects that row. Otherwise the last row is chosen.
	/// </summary>
	private void SelectArtifactDataItem(ArtifactDataInfo data)
	{
		if (data == null)
		{
			// Callers check that the list is non-empty first, because row 0 is read without a
			// count check.
			SelectArtifactDataItemInfo(0, gridArtifact.itemInfoList[0].mDataBase as ArtifactDataInfo);
			return;
		}

		// index counts rows until the keys match. After a full pass with no match, it equals
		// itemInfoCount.
		int index = 0;
		for (int i = 0; i < gridArtifact.itemInfoCount; ++i)
		{
			UISuperGridItemInfo itemInfo = gridArtifact.itemInfoList[i];
			ArtifactDataInfo info = (ArtifactDataInfo)itemInfo.mDataBase;
			if (info.artifactBagInfo.artifactKey == data.artifactBagInfo.artifactKey)
				break;
			++index;
		}
		
		if (index < gridArtifact.itemInfoCount)
		{
			for (int i = 0; i < gridArtifact.itemInfoCount; ++i)
			{
				ArtifactDataInfo info = gridArtifact.itemInfoList[i].mDataBase as ArtifactDataInfo;
				if (info.artifactBagInfo.artifactKey == data.artifactBagInfo.artifactKey)
				{
					SelectArtifactDataItemInfo(i, info);
					return;
				}
			}
		}
		
		// Example: with 4 rows and a selected artifact that is no longer listed, index is 4 and is
		// clamped to 3, the last row.
		if (index >= gridArtifact.itemInfoCount)
			index = gridArtifact.itemInfoCount - 1;
		
		SelectArtifactDataItemInfo(index, gridArtifact.itemInfoList[index].mDataBase as ArtifactDataInfo);

	}
	
	/// <summary>
	/// Stores the choice on the page before highlighting the row and showing its details. The
	/// stored value is what the next refill restores.
	/// </summary>
	private void SelectArtifactDataItemInfo(int index, ArtifactDataInfo info)
	{
		artifactDetailPage.curSlectedArtifactData = info;
		gridArtifact.SelectItem(index);
		artifactDetailPage.showOrnmentGridItemDetail(info);
	} 
	private void SelectEquipDataItem(EquipmentDetailedItemCtrl ctrl)
	{
		SelectEquipDataItemInfo(ctrl.nDataIndex, ctrl.equipData);
	}

	/// <summary>
	/// Uses the same restore rules as the artifact overload, matching on equipBagInfo.key.
	/// </summary>
	private void SelectEquipDataItem(EquipDataInfo data)
	{
		if (data == null)
		{
			SelectEquipDataItemInfo(0, gridEquip.itemInfoList[0].mDataBase as EquipDataInfo);
			return;
		}

		int index = 0;
		for (int i = 0; i < gridEquip.itemInfoCount; ++i)
		{
			UISuperGridItemInfo itemInfo = gridEquip.itemInfoList[i];
			EquipDataInfo info = (EquipDataInfo)itemInfo.mDataBase;
			if (info.equipBagInfo.key == data.equipBagInfo.key)
				break;
			++index;
		}

		if (index < gridEquip.itemInfoCount)
		{
			for (int i = 0; i < gridEquip.itemInfoCount; ++i)
			{
				EquipDataInfo info = gridEquip.itemInfoList[i].mDataBase as EquipDataInfo;
				if (info.equipBagInfo.key == data.equipBagInfo.key)
				{
					SelectEquipDataItemInfo(i, info);
					return;
				}
			}
		}

		if (index >= gridEquip.itemInfoCount)
			index = gridEquip.itemInfoCount - 1;

		SelectEquipDataItemInfo(index, gridEquip.itemInfoList[index].mDataBase as EquipDataInfo);
	}

	private void SelectEquipDataItemInfo(int index, EquipDataInfo info)
	{
		equipDetailPage.curSlectedEquipData = info;
		gridEquip.SelectItem(index);
		equipDetailPage.showGridItemDetail(info);
	}
	
	private void SelectOrnamentDataItem(HeroChooseOrnamentItemCtrl ctrl)
	{
		SelectOrnamentDataItemInfo(ctrl.nDataIndex, ctrl.ornamentData);
	}

	/// <summary>
	/// Uses the same restore rules as the artifact overload, matching on OrnamentBagInfo.key.
	/// </summary>
	private void SelectOrnamentDataItem(OrnamentDataInfo data)
	{
		if (data == null)
		{
			SelectOrnamentDataItemInfo(0, gridOrnament.itemInfoList[0].mDataBase as OrnamentDataInfo);
			return;
		}

		int index = 0;
		for (int i = 0; i < gridOrnament.itemInfoCount; ++i)
		{
			UISuperGridItemInfo itemInfo = gridOrnament.itemInfoList[i];
			OrnamentDataInfo info = (OrnamentDataInfo)itemInfo.mDataBase;
			if (info.OrnamentBagInfo.key == data.OrnamentBagInfo.key)
				break;
			++index;
		}
		
		if (index < gridOrnament.itemInfoCount)
		{
			for (int i = 0; i < gridOrnament.itemInfoCount; ++i)
			{
				OrnamentDataInfo info = gridOrnament.itemInfoList[i].mDataBase as OrnamentDataInfo;
				if (info.OrnamentBagInfo.key == data.OrnamentBagInfo.key)
				{
					SelectOrnamentDataItemInfo(i, info);
					return;
				}
			}
		}
		
		if (index >= gridOrnament.itemInfoCount)
			index = gridOrnament.itemInfoCount - 1;
		
		SelectOrnamentDataItemInfo(index, gridOrnament.itemInfoList[index].mDataBase as OrnamentDataInfo);
	}

	private void SelectOrnamentDataItemInfo(int index, OrnamentDataInfo info)
	{
		ornamentDetailPage.curSlectedOrnamentData = info;
		gridOrnament.SelectItem(index);
		ornamentDetailPage.showOrnmentGridItemDetail(info);
	}

	/// <summary>
	/// Moves the entry whose artifactKey matches the target to index 0 within the same list. With
	/// no target, fewer than two items or no match, the list is unchanged.
	/// </summary>
	private void PopTargetArtifactTop(ref List<ArtifactDataInfo> dataList, ArtifactDataInfo targetData)
	{
		if (targetData == null || dataList.Count < 2)
			return;
		
		ArtifactDataInfo tempData = null;
		// The loop keeps the last match, so if keys repeat, the last matching entry is moved.
		foreach (var data in dataList)
		{
			if (data.artifactBagInfo.artifactKey == targetData.artifactBagInfo.artifactKey)
			{
				tempData = data;
			}
		}
		
		if (tempData != null)
		{
			dataList.Remove(tempData);
			dataList.Insert(0, tempData);
		}
	}
	/// <summary>
	/// Does the same move as PopTargetArtifactTop, but builds a new list and assigns it through
	/// ref, so the caller's variable points to the new list.
	/// </summary>
	private void PopTargetEquipmentTop(ref List<EquipDataInfo> dataList, EquipDataInfo targetData)
	{
		if (targetData == null || dataList.Count < 2)
			return;

		EquipDataInfo tempData = null;
		foreach (var data in dataList)
		{
			if (data.equipBagInfo.key == targetData.equipBagInfo.key)
			{
				tempData = data;
			}
		}

		if (tempData != null)
		{
			dataList.Remove(tempData);
			List<EquipDataInfo> tempDataList = new List<EquipDataInfo>();
			tempDataList.Add(tempData);
			tempDataList.AddRange(dataList);
			dataList = tempDataList;
		}
	}

	private void PopTargetOrnamentTop(ref List<OrnamentDataInfo> dataList, OrnamentDataInfo targetData)
	{
		if (targetData == null || dataList.Count < 2)
			return;
		
		OrnamentDataInfo tempData = null;
		foreach (var data in dataList)
		{
			if (data.OrnamentBagInfo.key == targetData.OrnamentBagInfo.key)
			{
				tempData = data;
			}
		}
		
		if (tempData != null)
		{
			dataList.Remove(tempData);
			List<OrnamentDataInfo> tempDataList = new List<OrnamentDataInfo>();
			tempDataList.Add(tempData);
			tempDataList.AddRange(dataList);
			dataList = tempDataList;
		}
	}
	
	/// <summary>
	/// The close button handler shares CloseClick with the post-equip path in the Update*UI
	/// methods.
	/// </summary>
	public void OnCloseBtnClicked()
	{
		CloseClick();
	}
}
