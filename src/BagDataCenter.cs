/*
 * Keeps the client's in-memory copy of the player's bag: equipment, items, fragments, and a refine
 * record per equipment key. Server messages either replace a whole list (the Receive methods) or
 * apply delete, add and modify deltas (the Update methods). Each of those handlers ends by passing
 * the matching EmDataType to DynamicDataCenter.ReceiveData. Queries scan the lists in order, and
 * the parameterless getters hand out the live list objects. A full receive swaps in a new list
 * instance, so a reference obtained earlier keeps pointing at the old contents.
 */
using System.Collections.Generic;
using UnityEngine;

public static class BagDataCenter
{
    // 反馈码
    public static int FeedBackSuccess = 1000;
    public static int FeedBackFaild = 0;

    // 背包类型
    public static int Equip = 0;
    public static int Item = 2;
    public static int Fragment = 1;

    // 更新类型
    public static int UpdateDelete = 0;
    public static int UpdateAdd = 1;
    public static int UpdateModify = 2;

    //设备更新序列key的
    public static long equipmentChangedKey = 0;

    /// <summary>
    /// Sorted with List.Sort() after every receive and update, so the order comes from
    /// ItemDataInfo's default comparison.
    /// </summary>
    private static List<ItemDataInfo> itemSlotInBag = new List<ItemDataInfo>();//itembag物品列表
	/// <summary>
	/// Never sorted, so it keeps server arrival order. First-match and last-match lookups below
	/// depend on that order.
	/// </summary>
	private static List<EquipDataInfo> equipSlotInBag = new List<EquipDataInfo>();//背包装备包括精炼
	private static List<FragmentDataInfo> fragmentSlotInBag = new List<FragmentDataInfo>();//fragmentBag碎片列表
	/// <summary>
	/// Each entry pairs a pending roll (equipCurSuccinct) with the confirmed result
	/// (equipFinishSuccinct). Every entry created in this class fills both fields.
	/// </summary>
	private static Dictionary<long, EquipRefineInfo> equipRefineData = new Dictionary<long, EquipRefineInfo>();//装备精炼数据

	/// <summary>
	/// Returns the stored list itself, so changes a caller makes to it change the bag.
	/// </summary>
	public static List<EquipDataInfo> GetEquipsInBag()//返回背包中所有装备，精炼开启用
	{
		return equipSlotInBag;
	}

	/// <summary>
	/// Grade 3 and above qualifies, the same test as IsEquipCanRefine.
	/// </summary>
	public static List<EquipDataInfo> GetEquipCanRefine()//返回背包中所有可精炼的装备
	{
		List<EquipDataInfo> eqList = new List<EquipDataInfo>();
		foreach (EquipDataInfo tempData in equipSlotInBag)
		{
			if (tempData.equipTemplateVO.grade >= 3)
			{
				eqList.Add(tempData);
			}
		}
		return eqList;
	}

	/// <summary>
	/// For an unknown key it builds a new record that is not stored, so writes to it are lost. Use
	/// IsEquipRefine to tell a missing record from a present one.
	/// </summary>
	public static EquipRefineInfo GetEquipRefineInfoByKey(long key)//通过key,获取精炼信息
	{
		if (equipRefineData != null && equipRefineData.ContainsKey(key))
		{
			return equipRefineData[key];
		}
		return new EquipRefineInfo() { equipCurSuccinct = new EquipCurSuccinct(), equipFinishSuccinct = new EquipFinishSuccinct() };
	}

	/// <summary>
	/// True whenever a record exists, even if it holds only a pending roll or all-zero values.
	/// </summary>
	public static bool IsEquipRefine(long key)
	{
		return equipRefineData.ContainsKey(key);
	}

	public static bool IsEquipCanRefine(EquipDataInfo data)
	{
		return data.equipTemplateVO.grade >= 3;
	}

    //获取背包中没洗练过的相同装备数量
	public static int GetNoRefineAndStrengthEquipCountByID(int id, long equipKey)
	{
        int count = 0;
        if (null != equipSlotInBag)
        {
            foreach (EquipDataInfo tempData in equipSlotInBag)
            {
                if (tempData.equipBagInfo.key != equipKey)
                {
                    if (tempData.equipBagInfo.heroKey == 0 && tempData.equipTemplateVO.equipID == id && tempData.equipBagInfo.lv == 0)
                    {
                        // Having a record is not enough to exclude a piece. A record made only
                        // from a pending roll still counts if its finished values are all zero.
                        if (equipRefineData.ContainsKey(tempData.equipBagInfo.key) && null != equipRefineData[tempData.equipBagInfo.key])
                        {
                            EquipFinishSuccinct tempSuccinct = equipRefineData[tempData.equipBagInfo.key].equipFinishSuccinct;
                            if (null == tempSuccinct || (tempSuccinct.grade == 0 && tempSuccinct.curValue1 == 0 && tempSuccinct.curValue2 == 0 && tempSuccinct.curValue3 == 0 && tempSuccinct.curValue4 == 0))
                                count++;
                        }
                        else count++;
                    }
                }
            }
        }

        return count;
	}

	/// <summary>
	/// heroKey 0 is how an unworn piece is marked throughout this class.
	/// </summary>
	public static List<EquipDataInfo> GetEquipsNotInHero()//所有在背包，未在英雄身上的装备
	{
		List<EquipDataInfo> equipsNotInHero = new List<EquipDataInfo>();
		if (equipSlotInBag != null)
		{
			foreach (EquipDataInfo tempData in equipSlotInBag)
			{
				if(tempData.equipBagInfo.heroKey == 0)
					equipsNotInHero.Add(tempData);
			}
		}
		
		return equipsNotInHero;
	}

	/// <summary>
	/// Matches the template's equipType against the enum's integer value and skips entries that
	/// have no template.
	/// </summary>
	public static List<EquipDataInfo> GetEquipsInBag(EmEquipPosition pos)//返回背包中所有的该位置装备数据
	{
		List<EquipDataInfo> equips = new List<EquipDataInfo>();

		if (equipSlotInBag != null)
		{
			foreach (EquipDataInfo tempData in equipSlotInBag)
			{
				if (tempData.equipTemplateVO == null)
					continue;
				if (tempData.equipTemplateVO.equipType == (int)pos)
					equips.Add(tempData);
			}
		}
		return equips;
	}

	/// <summary>
	/// Needs grade above 2 and one of the four positions WUQI, TOUKUI, KAIJIA or XIEZI. A
	/// high-grade piece at any other position is left out.
	/// </summary>
	public static List<EquipDataInfo> GetRefineEquipsInBag()//返回背包中所有的能进行精炼的装备数据
	{
		List<EquipDataInfo> equips = new List<EquipDataInfo>();

		if (equipSlotInBag != null)
		{
			foreach (EquipDataInfo tempData in equipSlotInBag)
			{
				if (tempData.equipTemplateVO == null)
					continue;
				EmEquipPosition pos = (EmEquipPosition)tempData .equipTemplateVO .equipType;
				if (tempData.equipTemplateVO.grade > 2)
				{
					if (pos == EmEquipPosition.WUQI || pos == EmEquipPosition.TOUKUI || pos == EmEquipPosition.KAIJIA || pos == EmEquipPosition.XIEZI)
					{
						equips.Add(tempData);
					}
				}
			}
		}
		return equips;
	}

	/// <summary>
	/// Sends one CG_Unsnatch_Equip request for each piece worn by the hero. Nothing here changes
	/// heroKey or the list itself.
	/// </summary>
	public static void TakeOffEquipsInHero(long heroKey)
	{
		if (equipSlotInBag != null)
		{
			foreach (EquipDataInfo tempData in equipSlotInBag)
			{
				if (tempData.equipTemplateVO == null)
					continue;
				if (tempData.equipBagInfo.heroKey == heroKey)
				{
					EquipCGMessage.CG_Unsnatch_Equip(heroKey, tempData.equipBagInfo.key, true);
				}
			}
		}
	}

	/// <summary>
	/// Returns the first match in list order, or null. GetEquipsOnHero, by contrast, lets the last
	/// match win.
	/// </summary>
	public static EquipDataInfo GetEquipsInHeroPosition(EmEquipPosition pos, long herokey)//获取该英雄对应位置装备
	{
		EquipDataInfo equip = null;

		if (equipSlotInBag != null)
		{
			foreach (EquipDataInfo tempData in equipSlotInBag)
			{
				if (tempData.equipTemplateVO == null)
					continue;
				if (tempData.equipTemplateVO.equipType == (int)pos && tempData.equipBagInfo.heroKey == herokey)
				{
					equip = tempData;
					break;
				}
			}
		}
		return equip;
	}

    /// <summary>
    /// Collects the unworn pieces at this position and the hero's own piece (the last match). If
    /// the hero wears nothing there, every unworn piece is returned unfiltered. Otherwise a
    /// candidate is kept when it wins on grade, then isGold, then enhance level, then
    /// GetEquipPower, checked in that order.
    /// </summary>
    public static List<EquipDataInfo> GetStrongEquipsInHeroPosition(EmEquipPosition pos, long herokey)//获取比已有装备强的该位置装备
    {
        List<EquipDataInfo> equips = new List<EquipDataInfo>();
        EquipDataInfo heroEquip = null;

        if (equipSlotInBag != null)
        {
            foreach (EquipDataInfo tempData in equipSlotInBag)
            {
                if (tempData.equipTemplateVO == null)
                    continue;
                if (tempData.equipTemplateVO.equipType == (int)pos)
                {
                    if (tempData.equipBagInfo.heroKey == herokey)
                    {
                        heroEquip = tempData;
                    }
                    else if (tempData.equipBagInfo.heroKey == 0)
                        equips.Add(tempData);
                }
            }
        }
        if (heroEquip == null)
        {
            return equips;
        }
        // The worn piece's power is computed once and reused. Power is compared only when grade,
        // isGold and level all tie.
        int heroEquipPower = heroEquip.GetEquipPower();
        List<EquipDataInfo> resultEquips = new List<EquipDataInfo>();
        foreach (EquipDataInfo tmpEquip in equips)
        {
            // Example: the worn piece is grade 3, isGold 0, level 5. A grade 3, isGold 1, level 0
            // candidate is kept. A grade 3, isGold 0, level 4 candidate is dropped.
            if (tmpEquip.equipTemplateVO.grade > heroEquip.equipTemplateVO.grade)
            {
                resultEquips.Add(tmpEquip);
            }
            else if (tmpEquip.equipTemplateVO.grade == heroEquip.equipTemplateVO.grade)
            {
                if (tmpEquip.equipTemplateVO.isGold < heroEquip.equipTemplateVO.isGold)
                {
                    continue;
                }
                if (tmpEquip.equipTemplateVO.isGold > heroEquip.equipTemplateVO.isGold)
                {
                    resultEquips.Add(tmpEquip);
                }
                else
                {
                    if (tmpEquip.equipBagInfo.lv > heroEquip.equipBagInfo.lv)
                    {
                        resultEquips.Add(tmpEquip);
                    }
                    else if (tmpEquip.equipBagInfo.lv == heroEquip.equipBagInfo.lv)
                    {
                        if (tmpEquip.GetEquipPower() > heroEquipPower)
                        {
                            resultEquips.Add(tmpEquip);
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            else
            {
                continue;
            }
        }
        return resultEquips;
    }

	/// <summary>
	/// Any integer is cast to the position enum, and a type no piece uses simply returns false.
	/// </summary>
	public static bool HasEquipmentInBagByType(int type)
	{
		return GetEquipsInBag((EmEquipPosition)type).Count > 0;
	}

	/// <summary>
	/// Returns the finished grade, or 0 when no record exists. A record built only from a pending
	/// roll reports its blank finished record's grade.
	/// </summary>
	public static int GetEquipRefineLev(long key)
	{
		if (equipRefineData.ContainsKey(key))
		{
			return equipRefineData[key].equipFinishSuccinct.grade;
		}
		return 0;
	}

	public static EquipDataInfo[] GetEquipsOnHero(long heroKey)
	{
		EquipDataInfo[] equips = new EquipDataInfo[4];
		if (equipSlotInBag != null)
		{
			foreach (EquipDataInfo tempData in equipSlotInBag)
			{
				if (tempData.equipTemplateVO == null)
					continue;
				if (tempData.equipBagInfo.heroKey == heroKey)
				{
					// Slots are indexed by equipType - 1, so equip types 1 to 4 fill slots 0 to 3.
					// Any other type is skipped. A second item of the
					// same type on one hero replaces the earlier one, so the last one in list
					// order wins.
					if (tempData.equipTemplateVO.equipType < 1 || tempData.equipTemplateVO.equipType > equips.Length)
						continue;
					equips[tempData.equipTemplateVO.equipType - 1] = tempData;
				}
			}
		}
		
		return equips;
	}

	/// <summary>
	/// Finds the first slot 1 to 4 whose succinct id equals attType and takes that slot's limit and
	/// finished value. It returns value plus limit times scale. If no slot matches, both stay 0.
	/// </summary>
	public static int GetEquipmentRefineAttValue(SuccinctTemplateVO succinctTempVO, EquipRefineInfo attData, int attType)
	{
		int value = 0;
		if (succinctTempVO != null)
		{
			int tempValue = 0;
			if (succinctTempVO.succinct1 == attType)
			{
				tempValue = succinctTempVO.limit1;
				value = attData.equipFinishSuccinct.curValue1;
			}
			else if (succinctTempVO.succinct2 == attType)
			{
				tempValue = succinctTempVO.limit2;
				value = attData.equipFinishSuccinct.curValue2;
			}
			else if (succinctTempVO.succinct3 == attType)
			{
				tempValue = succinctTempVO.limit3;
				value = attData.equipFinishSuccinct.curValue3;
			}
			else if (succinctTempVO.succinct4 == attType)
			{
				tempValue = succinctTempVO.limit4;
				value = attData.equipFinishSuccinct.curValue4;
			}
			if (attData != null)
			{
				float scale = 0;
				// scale is 0 at grade 0 and starts at 1 from grade 1.
				if (attData.equipFinishSuccinct.grade > 0)
				{
					scale = 1;
				}
				
				// Each stage i from 1 to grade-1 adds 1 + succinctStagelimit/1000000. Example:
				// grade 3, both stages at 500000, gives scale 1 + 1.5 + 1.5 = 4, so a limit of 100
				// adds 400.
				for (int i = 1; i < attData.equipFinishSuccinct.grade; i++)
				{
					SuccinctslimitTemplateVO succinctslimitTempVO = SuccinctslimitTemplateVODataCenter.GetTemplateVO(i, true);
					if (succinctslimitTempVO != null)
					{
						scale += 1 + succinctslimitTempVO.succinctStagelimit / 1000000.0f;
					}
				}
				// The cast to int drops the fraction, rounding toward zero.
				value += (int)(tempValue * scale);
			}
		}
		
		return value;
	}

	public static List<ItemDataInfo> GetItemsInBag()
	{
		return itemSlotInBag;
	}

	public static List<FragmentDataInfo> GetFragmentInBag()
	{
		return fragmentSlotInBag;
	}

	/// <summary>
	/// Matches on the unique bag key and returns the first hit, or null.
	/// </summary>
	public static EquipDataInfo GetEquipByKey(long key)
	{
		foreach (EquipDataInfo tempData in equipSlotInBag)
		{
			if (tempData.equipBagInfo.key == key)
			{
				return tempData;
			}
		}
		return null;
	}

	/// <summary>
	/// Matches the template id, so with several copies it returns whichever comes first in the
	/// list.
	/// </summary>
	public static EquipDataInfo GetEquipById(int equipID)
	{
		foreach (EquipDataInfo tempData in equipSlotInBag)
		{
			if (tempData.equipBagInfo.equipId == equipID)
			{
				return tempData;
			}
		}
		return null;
	}

	/// <summary>
	/// Each list entry counts as one, worn or not. The NotInHero variant below also requires
	/// heroKey 0.
	/// </summary>
	public static int GetEquipNumById(int id)
	{
		int num = 0;
		foreach (EquipDataInfo tempData in equipSlotInBag)
		{
			if (tempData.equipBagInfo.equipId == id)
			{
				num++;
			}
		}
		return num;
	}

	public static int GetEquipNumByIdNotInHero(int id)
	{
		int num = 0;
		foreach (EquipDataInfo tempData in equipSlotInBag)
		{
			if (tempData.equipBagInfo.equipId == id && tempData.equipBagInfo.heroKey == 0)
			{
				num++;
			}
		}
		return num;
	}

	public static ItemDataInfo GetItemByID(int id)
	{
		if (itemSlotInBag == null)
		{
			return null;
		}
		foreach (ItemDataInfo tempData in itemSlotInBag)
		{
			if (tempData.itemBagInfo.itemId == id)
			{
				return tempData;
			}
		}
		return null;
	}

	/// <summary>
	/// Sums count over every stack with this itemId, while GetItemByID returns only the first
	/// stack.
	/// </summary>
	public static int GetItemNumByID(int id)
	{
		int itemNum = 0;
		if (itemSlotInBag != null)
		{
			foreach (ItemDataInfo tempData in itemSlotInBag)
			{
				if (tempData.itemBagInfo.itemId == id)
				{
					itemNum += tempData.itemBagInfo.count;
				}
			}
		}
		return itemNum;
	}

	/// <summary>
	/// Fragments are matched through their equipment template's equipID, not their own itemId.
	/// </summary>
	public static FragmentDataInfo GetFragmentDataByID(int id)
	{
		foreach (FragmentDataInfo tempData in fragmentSlotInBag)
		{
			if (tempData.fragmentTemplateVO.equipID == id)
			{
				return tempData;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the first matching entry's count and does not add up several entries, unlike
	/// GetItemNumByID.
	/// </summary>
	public static int GetFragmentDataCountByID(int id)
	{
		foreach (FragmentDataInfo tempData in fragmentSlotInBag)
		{
			if (tempData.fragmentTemplateVO.equipID == id)
			{
				return tempData.fragmentBagInfo.count;
			}
		}
		return 0;
	}

	public static List<ItemDataInfo> GetItemByType(EItemType itemType)
	{
		List<ItemDataInfo> result = new List<ItemDataInfo>();
		if (itemSlotInBag != null)
		{
			foreach (ItemDataInfo tempData in itemSlotInBag)
			{
				if (tempData.itemTemplateVO.type == (int)itemType)
				{
					result.Add(tempData);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Full replace. It clears the store, adds a record per pending roll with a blank finished
	/// part, then merges finished results into matching records or new ones with a blank pending
	/// part. A repeated key within equipCurSuccinctList makes Dictionary.Add throw. The
	/// notification runs even for a null message, after the store has been emptied.
	/// </summary>
	public static void ReceiveEquipRefineDatas(GC_Equip_SuccinctInfo_Msg msg)
	{
		equipRefineData.Clear();
		if (msg != null)
		{
			if (msg.equipCurSuccinctList != null)
			{
				foreach (EquipCurSuccinct tempData in msg.equipCurSuccinctList)
				{
					EquipRefineInfo refineInfo = new EquipRefineInfo();
					refineInfo.equipCurSuccinct = tempData;
					refineInfo.equipFinishSuccinct = new EquipFinishSuccinct();
					equipRefineData.Add(tempData.key, refineInfo);
				}
			}
			if (msg.equipFinishSuccinctList != null)
			{
				foreach (EquipFinishSuccinct tempData in msg.equipFinishSuccinctList)
				{
					if (equipRefineData.ContainsKey(tempData.key))
					{
						equipRefineData[tempData.key].equipFinishSuccinct = tempData;
					}
					else
					{
						EquipRefineInfo refineInfo = new EquipRefineInfo();
						refineInfo.equipCurSuccinct = new EquipCurSuccinct();
						refineInfo.equipFinishSuccinct = tempData;
						equipRefineData.Add(tempData.key, refineInfo);
					}
				}
			}
		}
		DynamicDataCenter.ReceiveData(EmDataType.EQUIP_REFINE_DATA);
	}

	/// <summary>
	/// Stores a new pending roll and leaves the finished result of an existing record untouched.
	/// </summary>
	public static void UpdateEquipRefineDatas(GC_Succinct_Equip_Msg msg)
	{
		if (equipRefineData != null && msg != null && msg.equipCurSuccinct != null)
		{
			if (equipRefineData.ContainsKey(msg.equipCurSuccinct.key))
			{
				equipRefineData[msg.equipCurSuccinct.key].equipCurSuccinct = msg.equipCurSuccinct;
			}
			else
			{
				EquipRefineInfo refineInfo = new EquipRefineInfo();
				refineInfo.equipCurSuccinct = msg.equipCurSuccinct;
				refineInfo.equipFinishSuccinct = new EquipFinishSuccinct();
				equipRefineData.Add(msg.equipCurSuccinct.key, refineInfo);
			}
			
		}
		DynamicDataCenter.ReceiveData(EmDataType.EQUIP_REFINE_DATA);
	}

	/// <summary>
	/// A confirm replaces the finished result and zeroes value1 to value4 of the existing pending
	/// roll, so no leftover roll stays visible.
	/// </summary>
	public static void UpdateEquipRefineDatas(GC_SuccinctConfirm_Equip_Msg msg)
	{
		if (equipRefineData != null && msg != null && msg.equipFinishSuccinct != null)
		{
			if (equipRefineData.ContainsKey(msg.equipFinishSuccinct.key))
			{
				equipRefineData[msg.equipFinishSuccinct.key].equipFinishSuccinct = msg.equipFinishSuccinct;
				equipRefineData[msg.equipFinishSuccinct.key].equipCurSuccinct.value1 = 0;
				equipRefineData[msg.equipFinishSuccinct.key].equipCurSuccinct.value2 = 0;
				equipRefineData[msg.equipFinishSuccinct.key].equipCurSuccinct.value3 = 0;
				equipRefineData[msg.equipFinishSuccinct.key].equipCurSuccinct.value4 = 0;
			}
			else
			{
				EquipRefineInfo refineInfo = new EquipRefineInfo();
				refineInfo.equipFinishSuccinct = msg.equipFinishSuccinct;
				refineInfo.equipCurSuccinct = new EquipCurSuccinct();
				equipRefineData.Add(msg.equipFinishSuccinct.key, refineInfo);
			}
		}
		DynamicDataCenter.ReceiveData(EmDataType.EQUIP_REFINE_DATA);
	}

	/// <summary>
	/// A promotion replaces the finished result but keeps the pending roll. The record is looked up
	/// again after the insert, so the key always exists when it is passed to the open panel.
	/// </summary>
	public static void UpdateEquipRefineDatas(GC_SuccinctPromotion_Equip_Msg msg)
	{
		if (equipRefineData != null && msg != null && msg.equipFinishSuccinct != null)
		{
			if (equipRefineData.ContainsKey(msg.equipFinishSuccinct.key))
			{
				equipRefineData[msg.equipFinishSuccinct.key].equipFinishSuccinct = msg.equipFinishSuccinct;
			}
			else
			{
				EquipRefineInfo refineInfo = new EquipRefineInfo();
				refineInfo.equipFinishSuccinct = msg.equipFinishSuccinct;
				refineInfo.equipCurSuccinct = new EquipCurSuccinct();
				equipRefineData.Add(msg.equipFinishSuccinct.key, refineInfo);
			}
            if (UIEquipEnhanceAndRefiningPanel.instance != null)
            {
                UIEquipEnhanceAndRefiningPanel.instance.OrnamentRefineUped(equipRefineData[msg.equipFinishSuccinct.key]);
            }
		}
		DynamicDataCenter.ReceiveData(EmDataType.EQUIP_REFINE_DATA);
	}

	/// <summary>
	/// Other bagType values, including Equip, are ignored and send no notification.
	/// </summary>
	public static void ReceiveItemOrFragmentInBag(GC_Show_ItemBagInfo_List_Msg msg)
	{
		if (msg.bagType == Item)
		{
			ReceiveItemInBag(msg);
		}
		else if (msg.bagType == Fragment)
		{
			ReceiveFragmentInBag(msg);
		}
	}

	/// <summary>
	/// Builds a new list instance instead of clearing the old one, then sorts it.
	/// </summary>
	public static void ReceiveItemInBag(GC_Show_ItemBagInfo_List_Msg msg)
	{
		itemSlotInBag = new List<ItemDataInfo>();
		foreach (ItemBagInfo tempInfo in msg.showItemBagList)
		{
			itemSlotInBag.Add(TurnItemDataType(tempInfo));
		}
		itemSlotInBag.Sort();
		DynamicDataCenter.ReceiveData(EmDataType.ITEM_IN_SLOT);
	}

	/// <summary>
	/// Unlike items and fragments, the equipment list is not sorted after a receive.
	/// </summary>
	public static void ReceiveEquipInBag(GC_Show_EquipBagInfo_List_Msg msg)
	{
		equipSlotInBag = new List<EquipDataInfo>();
		foreach (EquipBagInfo tempInfo in msg.showEquipBagList)
		{
			equipSlotInBag.Add(TurnEquipDataType(tempInfo));
		}
		DynamicDataCenter.ReceiveData(EmDataType.EQUIP_IN_SLOT);
	}

	public static void ReceiveFragmentInBag(GC_Show_ItemBagInfo_List_Msg msg)
	{
		fragmentSlotInBag = new List<FragmentDataInfo>();
		foreach (ItemBagInfo tempInfo in msg.showItemBagList)
		{
			fragmentSlotInBag.Add(TurnFragmentDataType(tempInfo));
		}
		fragmentSlotInBag.Sort();
		DynamicDataCenter.ReceiveData(EmDataType.FRAGMENT_IN_SLOT);
	}

	public static void UpdateItemOrFragmentInBag(GC_UpDate_ItemBagInfo_List_Msg msg)
	{
		if (msg.bagType == Item)
		{
			UpdateItemInBag(msg);
		}
		else if (msg.bagType == Fragment)
		{
			UpdateFragmentInBag(msg);
		}
	}

	/// <summary>
	/// Changes apply only when feedback is success and bagType is Equip. EQUIP_IN_SLOT is reported
	/// in either case.
	/// </summary>
	public static void UpdateEquipInBag(GC_UpDate_EquipBagInfo_List_Msg msg)
	{
		if (msg.feedback == FeedBackSuccess && msg.bagType == Equip)
		{
			if (msg.statusType == UpdateDelete)
			{
				foreach (EquipBagInfo tempInfo in msg.updateEquipBagList)
				{
					// Walks backwards so RemoveAt does not skip the next entry. Every entry with
					// the key is removed.
					for(int i = equipSlotInBag.Count - 1;i>=0;i--)
					{
						if (equipSlotInBag[i].equipBagInfo.key == tempInfo.key)
						{
							equipSlotInBag.RemoveAt(i);
						}
					}
				}
			}
			else if (msg.statusType == UpdateAdd)
			{
				foreach (EquipBagInfo tempInfo in msg.updateEquipBagList)
				{
					// An add does not check for an existing key, so a repeated add creates a
					// duplicate entry.
					equipSlotInBag.Add(TurnEquipDataType(tempInfo));
				}
			}
			else if (msg.statusType == UpdateModify)
			{
				foreach (EquipBagInfo tempInfo in msg.updateEquipBagList)
				{
                    
					for (int i = 0; i < equipSlotInBag.Count; i++)
					{
						if (equipSlotInBag[i].equipBagInfo.key == tempInfo.key)
						{
                            // The watched key is checked before the bag info is overwritten, so
                            // the callback still gets the old data. It is reset first, so it fires
                            // only once.
                            if (equipSlotInBag[i].equipBagInfo.key == equipmentChangedKey)
							{
								equipmentChangedKey = 0;
								OnEquipmentEnhanceValueChanged(equipSlotInBag[i].equipBagInfo, tempInfo);
							}
							
							
							// Only equipBagInfo is replaced. equipTemplateVO and fight keep the
							// values computed when the entry was built, even if level or equipId
							// changed.
							equipSlotInBag[i].equipBagInfo = tempInfo;

							
						}
					}
				}
			}
		}
		
		DynamicDataCenter.ReceiveData(EmDataType.EQUIP_IN_SLOT);
	}

    /// <summary>
    /// Does nothing while the panel instance is null.
    /// </summary>
    public static void OnEquipmentEnhanceValueChanged(EquipBagInfo oldData, EquipBagInfo newData)
    {
        if (UIEquipEnhanceAndRefiningPanel.instance != null)
        {
            UIEquipEnhanceAndRefiningPanel.instance.enquipAttPanel.OnEquimentChanged(oldData, newData);
        }
    }

	/// <summary>
	/// A wrong bagType returns before sorting and notifying, while a failed feedback still sorts
	/// and notifies. A modify copies itemId and count into the existing object but leaves
	/// itemTemplateVO as it was.
	/// </summary>
	public static void UpdateItemInBag(GC_UpDate_ItemBagInfo_List_Msg msg)
	{
		if (msg.feedback == FeedBackSuccess)
		{
			if (msg.bagType != Item)
			{
				return;
			}
			foreach(ItemBagInfo tempInfo in msg.updateItemBagList)
			{
				if (tempInfo.statusType == UpdateDelete)
				{
					for(int i = itemSlotInBag.Count - 1;i>=0;i--)
					{
						if (itemSlotInBag[i].itemBagInfo.key == tempInfo.key)
						{
							itemSlotInBag.RemoveAt(i);
						}
					}
				}
				else if (tempInfo.statusType == UpdateAdd)
				{
					itemSlotInBag.Add(TurnItemDataType(tempInfo));
				}
				else if (tempInfo.statusType == UpdateModify)
				{
					for(int i = itemSlotInBag.Count - 1;i>=0;i--)
					{
						if (itemSlotInBag[i].itemBagInfo.key == tempInfo.key)
						{
							itemSlotInBag[i].itemBagInfo.itemId = tempInfo.itemId;
							itemSlotInBag[i].itemBagInfo.count = tempInfo.count;
						}
					}
				}
			}
		}
		itemSlotInBag.Sort();
		DynamicDataCenter.ReceiveData(EmDataType.ITEM_IN_SLOT);
	}

	/// <summary>
	/// Mirrors UpdateItemInBag for fragments, with the same early return and the same modify
	/// behaviour.
	/// </summary>
	public static void UpdateFragmentInBag(GC_UpDate_ItemBagInfo_List_Msg msg)
	{
		if (msg.feedback == FeedBackSuccess)
		{
			if (msg.bagType != Fragment)
			{
				return;
			}
			foreach(ItemBagInfo tempInfo in msg.updateItemBagList)
			{
				if (tempInfo.statusType == UpdateDelete)
				{
					for(int i = fragmentSlotInBag.Count - 1;i>=0;i--)
					{
						if (fragmentSlotInBag[i].fragmentBagInfo.key == tempInfo.key)
						{
							fragmentSlotInBag.RemoveAt(i);
						}
					}
				}
				else if (tempInfo.statusType == UpdateAdd)
				{
					fragmentSlotInBag.Add(TurnFragmentDataType(tempInfo));
				}
				else if (tempInfo.statusType == UpdateModify)
				{
					for(int i = fragmentSlotInBag.Count - 1;i>=0;i--)
					{
						if (fragmentSlotInBag[i].fragmentBagInfo.key == tempInfo.key)
						{
							fragmentSlotInBag[i].fragmentBagInfo.itemId = tempInfo.itemId;
							fragmentSlotInBag[i].fragmentBagInfo.count = tempInfo.count;
						}
					}
				}
			}
		}
		fragmentSlotInBag.Sort();
		DynamicDataCenter.ReceiveData(EmDataType.FRAGMENT_IN_SLOT);
	}

	/// <summary>
	/// Attaches the template and computes fight from stats at the current enhance level. Example:
	/// attack 20 with attackUp 2, armor 10 with armorUp 1, magic resistance 0, and hp 100 with hpUp
	/// 10, at level 3, gives 26*10 + 13*5 + 0 + 130 = 455. A missing template is logged, and the
	/// entry is still returned with a null template and fight left unset.
	/// </summary>
	public static EquipDataInfo TurnEquipDataType(EquipBagInfo info)
	{
		EquipDataInfo data = new EquipDataInfo();
		data.equipBagInfo = info;
		data.equipTemplateVO = StaticDataCenter.GetEquipTemplateVO(info.equipId);
		if (data.equipTemplateVO == null)
		{
			Debug.LogError(string.Format("equipment template id = {0} is not found", info.equipId));
		}
		else
		{
			//装备属性值=基础+强化等级*增量
			int att = data.equipTemplateVO.attack + data.equipTemplateVO.attackUp * data.equipBagInfo.lv;
			int armor = data.equipTemplateVO.armor + data.equipTemplateVO.armorUp * data.equipBagInfo.lv;
			int magicResistance = data.equipTemplateVO.magicResistance + data.equipTemplateVO.magicResistanceUp * data.equipBagInfo.lv;
			int hp = data.equipTemplateVO.hp + data.equipTemplateVO.hpUp * data.equipBagInfo.lv;
			//战力值=攻击*10+护甲*5+魔抗*5+气血*1
			data.fight = (att * 10 + armor * 5 + magicResistance * 5 + hp);
		}
		return data;
	}

	private static ItemDataInfo TurnItemDataType(ItemBagInfo info)
	{
		// The item template is looked up by itemId, and a null result is stored as it is.
		return new ItemDataInfo() { itemBagInfo = info, itemTemplateVO = StaticDataCenter.GetItemTemplateVO(info.itemId) };
	}

	private static FragmentDataInfo TurnFragmentDataType(ItemBagInfo info)
	{
		// Fragments take their template from the equipment templates, using the bag itemId.
		return new FragmentDataInfo() { fragmentBagInfo = info, fragmentTemplateVO = StaticDataCenter.GetEquipTemplateVO(info.itemId) };
	}

    /// <summary>
    /// Extension method. It returns true when the piece has an enhance level above 0 or a refine
    /// record is stored for its key. A null equipBagInfo gives false.
    /// </summary>
    public static bool IsEquipTrained(this EquipDataInfo equipData)
    {
        //已经强化或者已经洗练
        if (equipData.equipBagInfo != null)
        {
            // GetEquipRefineInfoByKey never returns null, because it builds an empty record for
            // unknown keys. So this test checks whether a refine record is stored for the key.
            EquipRefineInfo refineInfo = BagDataCenter.GetEquipRefineInfoByKey(equipData.equipBagInfo.key);
            if (equipData.equipBagInfo.lv > 0 || (refineInfo != null && BagDataCenter.IsEquipRefine(equipData.equipBagInfo.key)))
            {
                return true;
            }
            else
                return false;
        }
        return false;
    }

	/// <summary>
	/// Removes all data.等级没达到未开启系统时，通过包可能会收到装备等数据，清除内存
	/// </summary>
	public static void RemoveAllData()
	{
		// The lists are cleared in place rather than replaced, so references handed out earlier
		// also become empty. Each data type's callbacks are then removed through
		// DynamicDataCenter.
		if (itemSlotInBag != null)
		{
			itemSlotInBag.Clear();
		}
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.EQUIP_IN_SLOT);
		if (equipSlotInBag != null)
		{
			equipSlotInBag.Clear();
		}
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ITEM_IN_SLOT);
		if (fragmentSlotInBag != null)
		{
			fragmentSlotInBag.Clear();
		}
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.FRAGMENT_IN_SLOT);
		if (equipRefineData != null)
		{
			equipRefineData.Clear();
		}
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.EQUIP_REFINE_DATA);
	}
}
