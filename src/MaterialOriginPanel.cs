/*
 * Shows where an item can be obtained. Opened with an item id, item type and optional show-count
 * flag, it fetches the item's display data through GetCommonItemInfo, fills icon, description and
 * owned count, then reads up to six obtain routes from the obtain template table and binds them to
 * the origin list items before re-laying out the grid and scroll view. GetCommonItemInfo maps each
 * item type to its template table and live count source, writing into one shared static bundle
 * that every caller receives. _OnResume repeats SetData with the stored id and type, and
 * IsCurrency classifies types.
 */
using UnityEngine;

public class MaterialOriginPanel : UIPanelCtrlBase
{
	public UIIconCtrl materialIcon;
	public UILabel materialDesc;
	
	public GameObject ownCountObj;
	public UILabel materialOwnedCount;
	/// <summary>
	/// Starts empty, so the loops in _OnClose and SetData do nothing when no items are assigned.
	/// </summary>
	public MaterialOriginListItem[] originItemCtrlArray = new MaterialOriginListItem[0];
	
	public UIGrid grid;
	public UIScrollView scrollView;
	
	/// <summary>
	/// Kept so _OnResume can rebuild the same item's data.
	/// </summary>
	private int mItemId = 0;
	private int mItemType = 0;
	private bool showItemCount = false;
	
	protected override void _OnOpen(params object[] obj) 
	{
		// Reset first, so a rejected open leaves zeros for a later _OnResume.
		mItemId = 0;
		mItemType = 0;
		showItemCount = false;

		// With fewer than two arguments it logs and returns without SetData, leaving whatever the
		// panel showed before.
		if(obj.Length < 2)
		{
			Debug.LogError("The params should be in this way: itemId, itemType, whetherShowCount(Optional)");
			return;
		}
		
		// Direct unboxing needs a boxed int; a boxed long or short here throws
		// InvalidCastException.
		mItemId = (int)obj[0];
		mItemType = (int)obj[1];
		if(obj.Length > 2)
		{
			// The optional third argument must be a boxed bool; when absent the owned-count row is
			// hidden.
			showItemCount = (bool)obj[2];
		}
		
		ownCountObj.SetActive(showItemCount);
		
		SetData(mItemId, mItemType);
	}
	
	protected override void _OnClose()
	{
		for(int i = 0; i < originItemCtrlArray.Length; ++i)
		{
			// Each origin item is notified on close, including inactive ones.
			originItemCtrlArray[i].OnPanelClosed();
		}
	}
	
	protected override void _OnResume()
	{
		SetData(mItemId, mItemType);
	}
	
	public void SetData(int itemId, int itemType)
	{			
		// The returned bundle is the shared static instance, so the next GetCommonItemInfo call
		// anywhere overwrites it.
		CommonItemInfoBundle commItemInfo= GetCommonItemInfo(itemType, itemId, true);
		// Writes into the shared bundle itself: the name gets a grade color prefix and an NGUI [-]
		// close tag, and that colored name stays in the bundle until the next call.
		commItemInfo.myName = MUtils.GetHeroQualityColor(commItemInfo.grade) + commItemInfo.myName + "[-]";
		
		materialIcon.SetInfo(commItemInfo.myName, -1, commItemInfo.iconID, commItemInfo.grade, commItemInfo.heroLevelIconID, null, commItemInfo.isGoldPurpleHero, commItemInfo.isHeroFragment);
		materialDesc.text = commItemInfo.desc;
		materialOwnedCount.text = commItemInfo.ownCount.ToString();

		int originid = itemId;

		// Types 10 and 26 use the item id directly as the obtain template key; any other type
		// appends its type as two digits, e.g. itemId 1234 with type 3 gives 123403.
		if(itemType!=10&&itemType!=26)
		{
			originid=itemId*100+itemType;
		}
		// Six slots, one per goToN/obtainTypeN/pictureN column group of the obtain template.
		OriginData[] originDataArray = new OriginData[6];
		obtainTemplateVO itemOriginTemVO = obtainTemplateVODataCenter.GetTemplateVO(originid, true);
		
		if(itemOriginTemVO != null)
		{
			originDataArray[0].goTo = itemOriginTemVO.goTo1;
			originDataArray[0].goToArgument = itemOriginTemVO.goTo1Argument;
			originDataArray[0].originA = itemOriginTemVO.obtainType1;
			originDataArray[0].iconId = itemOriginTemVO.picture1;

			originDataArray[1].goTo = itemOriginTemVO.goTo2;
			originDataArray[1].goToArgument = itemOriginTemVO.goTo2Argument;
			originDataArray[1].originA = itemOriginTemVO.obtainType2;
			originDataArray[1].iconId = itemOriginTemVO.picture2;

			originDataArray[2].goTo = itemOriginTemVO.goTo3;
			originDataArray[2].goToArgument = itemOriginTemVO.goTo3Argument;
			originDataArray[2].originA = itemOriginTemVO.obtainType3;
			originDataArray[2].iconId = itemOriginTemVO.picture3;
			
			originDataArray[3].goTo = itemOriginTemVO.goTo4;
			originDataArray[3].goToArgument = itemOriginTemVO.goTo4Argument;
			originDataArray[3].originA = itemOriginTemVO.obtainType4;
			originDataArray[3].iconId = itemOriginTemVO.picture4;
			
			originDataArray[4].goTo = itemOriginTemVO.goTo5;
			originDataArray[4].goToArgument = itemOriginTemVO.goTo5Argument;
			originDataArray[4].originA = itemOriginTemVO.obtainType5;
			originDataArray[4].iconId = itemOriginTemVO.picture5;
			
			originDataArray[5].goTo = itemOriginTemVO.goTo6;
			originDataArray[5].goToArgument = itemOriginTemVO.goTo6Argument;
			originDataArray[5].originA = itemOriginTemVO.obtainType6;
			originDataArray[5].iconId = itemOriginTemVO.picture6;
		}
		else
		{
			// On a missing template it logs and carries on, passing the six entries to the list
			// items unfilled.
			Debug.LogError(string.Format("产出表错误 产出Id = {0}+物品类型{1}", originid, itemType));
		}
		
		int originArrayIndex = 0;
		// Binds min(controller count, 6) entries: with 4 controllers the first 4 routes show; with
		// 8, six are bound.
		for(; originArrayIndex < originItemCtrlArray.Length && originArrayIndex < originDataArray.Length; ++originArrayIndex)
		{
			originItemCtrlArray[originArrayIndex].gameObject.SetActive(true);
			originItemCtrlArray[originArrayIndex].SetData(originDataArray[originArrayIndex]);
		}
		
		// Controllers beyond the six data slots are only activated, never given data.
		for(; originArrayIndex < originItemCtrlArray.Length; ++originArrayIndex)
		{
			originItemCtrlArray[originArrayIndex].gameObject.SetActive(true);
		}
		
		// The grid is repositioned after activation so the scroll view resets against the new
		// layout.
		grid.Reposition();
		scrollView.ResetPosition();
    }
    /// <summary>
    /// One instance reused by every call; callers needing the values after another call must copy
    /// them.
    /// </summary>
    private static CommonItemInfoBundle workBundle = new CommonItemInfoBundle();
    /// <summary>
    /// Only itemID, itemType, isGoldPurpleHero, heroLevelIconID, ownCount and textStar are reset;
    /// iconID, myName, grade, desc and nameID keep the previous call's values, so a missing
    /// template, an unlisted type, or a branch that skips a field returns the earlier item's values
    /// there. getOwnCount false leaves ownCount at 0.
    /// </summary>
    public static CommonItemInfoBundle GetCommonItemInfo(int itemType, int itemId, bool getOwnCount = true)
	{
		workBundle.itemID = itemId;
		workBundle.itemType = itemType;
		workBundle.isGoldPurpleHero = false;
		workBundle.heroLevelIconID = 0;
		workBundle.ownCount = 0;
		workBundle.textStar = -1;

		switch((EItemType)workBundle.itemType)
		{
			case EItemType.Gold:
			case EItemType.Diamond:
			case EItemType.HeroExp:
			case EItemType.PlayerExp:
			case EItemType.Strength:
			case EItemType.Energy:
			case EItemType.Honor:
            case EItemType.vipnumber:
            case EItemType.Essence:
			case EItemType.ClubContribute:
			case EItemType.OwnFeats:
			case EItemType.ClubExp:
			case EItemType.GoldPetScore:
			case EItemType.ArtifactSsence:
            case EItemType.RouletteScore:
			case EItemType.Mineral:
			{
				// The coin template is keyed by itemType, not itemId, so every item of one
				// currency type shares a name, icon and grade.
				coinTemplateVO curCoin = StaticDataCenter.GetCoinTemplate(itemType);
				
				if(curCoin == null)
				{
					return workBundle;
				}

				workBundle.iconID = curCoin.piture;				
				workBundle.myName = StormLocalization.Get(curCoin.nameID);
				workBundle.grade = curCoin.trait;
				workBundle.desc = StormLocalization.Get(curCoin.typeID);
				
				// PlayerExp has no count case below, so its ownCount stays at the reset 0.
				if(getOwnCount)
				{
					switch((EItemType)workBundle.itemType)
					{
						case EItemType.Gold:
							workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.gold;
							break;

						case EItemType.Diamond:
							workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.diamond;
							break;
						case EItemType.Mineral:
							workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.mineral;
							break;
						case EItemType.HeroExp:
							// HeroExp is counted from the bag by itemId rather than from the role
							// resources.
							workBundle.ownCount = BagDataCenter.GetItemNumByID(itemId);
							break;
						
						case EItemType.Strength:
							workBundle.ownCount = RoleDataCenter.strengthEnergyInfo.physical;
							break;
							
						case EItemType.Energy:
							workBundle.ownCount = RoleDataCenter.strengthEnergyInfo.energy;
							break;

						case EItemType.Honor:
							workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.exploit;
							break;
                        case EItemType.vipnumber:
                            workBundle.ownCount = RoleDataCenter.roleInfoData.roleInfoBean.vipIntegral;
                            break;
                        case EItemType.Essence:
                            workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.essence;
                            break;
						case EItemType.GoldPetScore:
							workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.goldPetScore;
							break;
						case EItemType.ClubContribute:
							// Club-based counts fall back to 0 when ClubDataCenter has no member
							// or club info.
							if(ClubDataCenter.myInfo != null)
							{
								workBundle.ownCount = ClubDataCenter.myInfo.curContribute;
							}
							else
							{
								workBundle.ownCount = 0;
							}
							break;
						case EItemType.OwnFeats:
							if(ClubDataCenter.myInfo != null)
							{
								workBundle.ownCount = ClubDataCenter.myInfo.curContribute;
							}
							else
							{
								workBundle.ownCount = 0;
							}
							break;
						case EItemType.ClubExp:
							if(ClubDataCenter.clubInfo != null)
							{
								workBundle.ownCount = ClubDataCenter.clubInfo.clubExp;
							}
							else
							{
								workBundle.ownCount = 0;
							}
							break;
                        case EItemType.RouletteScore:
                            workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.turntableessence;
                            break;
                        case EItemType.ArtifactSsence:
                            workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.artifactessence;
                            break;
					}
				}
			}

			break;
			
			// Item-table types also set heroLevelIconID from uppicture, which only this branch
			// fills.
			case EItemType.NormalItem:
			case EItemType.ExpItem:
			case EItemType.Exchange:
			{
				ItemTemplateVO curItem = StaticDataCenter.GetItemTemplateVO(itemId);
				
				if(curItem == null)
				{
					return workBundle;
				}
				
				workBundle.heroLevelIconID = curItem.uppicture;
				workBundle.iconID = curItem.piture;
				workBundle.myName = StormLocalization.Get(curItem.nameID);
				workBundle.grade = curItem.trait;
				workBundle.desc = StormLocalization.Get(curItem.displayID);
				
				if(getOwnCount)
				{
					workBundle.ownCount = BagDataCenter.GetItemNumByID(itemId);
				}
				
				workBundle.nameID = curItem.nameID;
				// Only an isGold value of exactly 1 counts as gold/purple.
				workBundle.isGoldPurpleHero = curItem.isGold == 1;
			}
			break;
			
			case EItemType.EquipmentAndDebris:
			{
				EquipTemplateVO curEquip = StaticDataCenter.GetEquipTemplateVO(itemId);
				
				if(curEquip == null)
				{
					return workBundle;
				}
				
				workBundle.iconID = curEquip.piture;
				workBundle.myName = StormLocalization.Get(curEquip.nameID);
				workBundle.grade = curEquip.grade;
				workBundle.desc = StormLocalization.Get(curEquip.typeID);
				
				if(getOwnCount)
				{
					// Equipment counts come from the fragment count lookup.
					workBundle.ownCount = BagDataCenter.GetFragmentDataCountByID(itemId);
				}
				
				workBundle.nameID = curEquip.nameID;
				workBundle.isGoldPurpleHero = curEquip.isGold == 1;
			}
			break;
			
			case EItemType.HeroDebris:
			{
				HeroFragmentTemplateVO curHeroFagment = StaticDataCenter.GetHeroFragmentTemplate(itemId);
				
				if(curHeroFagment == null)
				{
					return workBundle;
				}
				
				workBundle.iconID = curHeroFagment.piture;
				workBundle.myName = StormLocalization.Get(curHeroFagment.nameID);
				workBundle.grade = curHeroFagment.grade;
				workBundle.desc = StormLocalization.Get(curHeroFagment.typeID);
				
				if(getOwnCount)
				{
					workBundle.ownCount = HeroDataCenter.GetHeroDebrisCountByID(itemId);
				}
				
				// The hero template id is the fragment's heroID integer-divided by 100, e.g. 10203
				// gives 102; if that hero is missing, isGoldPurpleHero keeps its reset false.
				HeroTemplateVO heroTemplate = HeroTemplateVODataCenter.GetTemplateVO(curHeroFagment.heroID / 100, true);
				if(heroTemplate != null)
				{
					workBundle.isGoldPurpleHero = heroTemplate.reincarnation == 1;
				}
				
				workBundle.nameID = curHeroFagment.nameID;
			}
			break;
			
			case EItemType.Hero:
			{
				HeroTemplateVO curHero = StaticDataCenter.GetHeroTemplate(itemId);
				
				if(curHero == null)
				{
					return workBundle;
				}
				
				workBundle.iconID = curHero.piture;
				workBundle.myName = StormLocalization.Get(curHero.nameType);
				workBundle.grade = curHero.grade;
				workBundle.desc = StormLocalization.Get(curHero.typeID);
				if(getOwnCount)
				{
					// A hero is counted as 1 or 0 by ownership.
					workBundle.ownCount = HeroDataCenter.IsHeroOwned_Reincarnation(itemId) ? 1 : 0;
				}
				workBundle.isGoldPurpleHero = curHero.reincarnation == 1;
				workBundle.nameID = curHero.nameType;
			}
			break;

			// Like the other branches, the template is null-checked before use.
			case EItemType.GoodieBag:
			{
				// Read through ItemTemplateVODataCenter rather than StaticDataCenter, and
				// isGoldPurpleHero stays at its reset false.
				ItemTemplateVO curItem=ItemTemplateVODataCenter.GetTemplateVO(itemId, true);
				
				if(curItem == null)
				{
					return workBundle;
				}
				
				workBundle.iconID = curItem.piture;				
				workBundle.myName = StormLocalization.Get(curItem.nameID);
				workBundle.grade = curItem.trait;
				workBundle.desc = StormLocalization.Get(curItem.displayID);
                if (getOwnCount)
                {
                    workBundle.ownCount = BagDataCenter.GetItemNumByID(itemId);
                }
                workBundle.nameID = curItem.nameID;
			}
		break;
		case EItemType.ornaments:
			{

                    // Ornament count comes from the ornament data center, not the bag.
                    OrnamentsTemplateVO curOrnament = OrnamentsTemplateVODataCenter.GetTemplateVO(itemId, true);
				
				if(curOrnament == null)
				{
					return workBundle;
				}
				
				workBundle.iconID = curOrnament.piture;
				workBundle.myName = StormLocalization.Get(curOrnament.nameID);
				workBundle.grade = curOrnament.grade;
                workBundle.desc = StormLocalization.Get(curOrnament.ornamentsTypeID);
				
				if(getOwnCount)
				{
					workBundle.ownCount = OrnamentDataCenter.GetOrnamentCount(itemId);
				}
				
				workBundle.nameID = curOrnament.nameID;
				workBundle.isGoldPurpleHero = curOrnament.isGold == 1;
			}
			break;
		case EItemType.herosoul:
                {
                    // Reads the same coin table as the currency branch, but also sets nameID;
                    // IsCurrency returns false for this type.
                    coinTemplateVO curCoin = StaticDataCenter.GetCoinTemplate(itemType);

                    if (curCoin == null)
                    {
                        return workBundle;
                    }

                    workBundle.iconID = curCoin.piture;
                    workBundle.myName = StormLocalization.Get(curCoin.nameID);
                    workBundle.grade = curCoin.trait;
                    workBundle.desc = StormLocalization.Get(curCoin.typeID);

                    if (getOwnCount)
                    {
                        workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.herosoul;
                    }
                    workBundle.nameID = curCoin.nameID;
                }
                break;
		case EItemType.flag:
			{
				FlagTemplateVO curFlag = FlagTemplateVODataCenter.GetTemplateVO(itemId, true);

				if(curFlag == null)
				{
					return workBundle;
				}

				workBundle.iconID = curFlag.picture;
				workBundle.myName = StormLocalization.Get(curFlag.flagNameID);
				workBundle.grade = curFlag.grade;
				workBundle.desc = StormLocalization.Get(curFlag.flagInfoID);

				if(getOwnCount)
				{
					workBundle.ownCount = GodBeastDataCenter.GetSoulCount(itemId);
				}

				workBundle.nameID = curFlag.flagNameID;
				// The only branch that sets textStar; every other type leaves it at -1.
				workBundle.textStar = curFlag.flagLv;
			}
			break;
		case EItemType.ActivityCondition:
			{
				// No template is read: myName is a literal key not passed through localization,
				// and iconID is the item id itself.
				workBundle.myName = "activityConditionDayName";
				workBundle.iconID = itemId;
            }
            break;
        case EItemType.Artifact:
            {
                // This branch does not set nameID, so it keeps the previous call's value.
                ArtifactTemplateVO curArtifact = ArtifactTemplateVODataCenter.GetTemplateVO(itemId, true);

                if (curArtifact == null)
                {
                    return workBundle;
                }

                workBundle.iconID = curArtifact.Icon;
                workBundle.myName = StormLocalization.Get(curArtifact.artifactName);
                workBundle.desc = StormLocalization.Get(curArtifact.artifactDes);

                workBundle.grade = curArtifact.basicgrade;

                if (getOwnCount)
                {
                    workBundle.ownCount = ArtifactDataCenter.GetCanBeMaterialArtifactCountByID(itemId);
                }
            }
            break;
		}
		
		// Types with no case return the bundle with only the reset fields changed.
		return workBundle;
	}
	/// <summary>
	/// True for the same types as the first GetCommonItemInfo branch except Mineral; Mineral and
	/// herosoul, though read from the coin table, return false.
	/// </summary>
	public static bool IsCurrency(int itemType)
	{
		switch((EItemType)itemType)
		{
		case EItemType.Gold:
		case EItemType.Diamond:
		case EItemType.HeroExp:
		case EItemType.PlayerExp:
		case EItemType.Strength:
		case EItemType.Energy:
		case EItemType.Honor:
		case EItemType.vipnumber:
		case EItemType.Essence:
		case EItemType.ClubContribute:
		case EItemType.OwnFeats:
		case EItemType.ClubExp:
		case EItemType.GoldPetScore:
		case EItemType.ArtifactSsence:
        case EItemType.RouletteScore:
				return true;
		}
		
		return false;
	}
}
