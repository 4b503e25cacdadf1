/*
 * Shows one entry of an exchange activity grid: up to four required materials with
 * owned-versus-needed counts, the single reward, the number of exchanges left, and a button that
 * sends the exchange request. SetInfo drives the whole path in order. It looks up how many times
 * this exchange was already used, builds the material list, lets ShowAwards clear isAbletoExchange
 * on any shortfall, and only then asks IsAableToExchange for the button state. The click handler
 * copies the template into UIOperationActivityExchangePanel.currentdata before requesting, then
 * blocks further requests until the next SetInfo.
 */
using System.Collections.Generic;
using SG;
using UnityEngine;

public class OperateExchagePrefab : UISuperGridItemCtrl
{
    public List<AwardCtrl> needMaterialList;
    public List<UILabel> materialLabelList;
    public AwardCtrl finalMaterial;

    public UIEventListener exchangeBtn;
    public UILabel exchangeTims;
    public UIButton btn;

    public GameObject activeLabel;
    public GameObject unactiveLabel;

    public ActivityExchangeTemplateVO currentdata;

    /// <summary>
    /// Count of exchanges already used for this template, read from
    /// ActivityDataCenter.HaveExchangeList in SetInfo; it is 0 when no record matches.
    /// </summary>
    public int haveExchangeTime = 0;
    /// <summary>
    /// Cleared by ShowAwards when any material falls short and by the click handler after one
    /// click; SetInfo sets it back to true before recounting.
    /// </summary>
    private bool isAbletoExchange = true;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        currentdata = (ActivityExchangeTemplateVO)data.mDataBase;
        haveExchangeTime = GetCurrentExchangeTimes();
        // The reset must come before ShowAwards, otherwise a shortfall found for a previously
        // shown template would keep this item's button disabled.
        isAbletoExchange = true;
        List<RewardData> needList = GetNeedMaterial(currentdata);
        ShowAwards(needList);
        RewardData reward = GetSingleRewardData(currentdata.rewardId, currentdata.rewardType, currentdata.rewardNum);
        finalMaterial.SetRewardData(reward);
        // Must follow ShowAwards, because that call is what clears isAbletoExchange for missing
        // materials.
        SetBtnStatus(IsAableToExchange());
        string txt = string.Empty;
        // Example: a time of 3 with 1 used gives "2/3" in the first color; with 3 used, surplus is
        // 0 and "0/3" takes the second color. More uses than time would show a negative first
        // number.
        int surplus = currentdata.time - haveExchangeTime;
        if (surplus > 0)
        {
            txt = "[0eed00]{0}/{1}[-]";
        }
        else
        {
            txt = "[fc3200]{0}/{1}[-]";
        }
        exchangeTims.text = string.Format(txt, currentdata.time - haveExchangeTime, currentdata.time);
    }

    /// <summary>
    /// Returns the first record matching both activityId and exchangeId, so any later duplicate
    /// records are ignored.
    /// </summary>
    private int GetCurrentExchangeTimes()
    {
        foreach (ExchangeInfo info in ActivityDataCenter.HaveExchangeList)
        {
            if (info.activityId == currentdata.activityId && info.exchangeId == currentdata.exchangeId)
            {
                return info.exchangeNum;
            }
        }
        return 0;
    }

    /// <summary>
    /// Slots past the end of rewardList are hidden and their labels emptied; materialLabelList must
    /// be at least as long as needMaterialList, since both are indexed by i.
    /// </summary>
    private void ShowAwards(List<RewardData> rewardList)
    {
        for (int i = 0; i < needMaterialList.Count; i++)
        {
            if (rewardList.Count > i)
            {
                needMaterialList[i].gameObject.SetActive(true);
                needMaterialList[i].SetRewardData(rewardList[i]);
                // For kinds other than equipment and ornaments, the owned count from
                // GetCommonItemInfo is used as is; the two branches below replace it.
                CommonItemInfoBundle cmInfo = MaterialOriginPanel.GetCommonItemInfo(rewardList[i].rewardKind, rewardList[i].rewardId);
                if (rewardList[i].rewardKind == (int)EItemType.EquipmentAndDebris)
                {
                    EquipTemplateVO equipItemInfo = EquipTemplateVODataCenter.GetTemplateVO(rewardList[i].rewardId);
                    // A template with fragment > 0 is counted as whole equipment not worn by a
                    // hero; otherwise the id is looked up among bag fragments, and if several bag
                    // entries share the id, the last one's count wins.
                    if (equipItemInfo.fragment > 0)
                    {
                        cmInfo.ownCount = BagDataCenter.GetEquipNumByIdNotInHero(rewardList[i].rewardId);
                    }
                    else
                    {
                        int pieceNum = 0;
                        List<FragmentDataInfo> fragmentList = BagDataCenter.GetFragmentInBag();
                        foreach (FragmentDataInfo fragmentDataInfo in fragmentList)
                        {
                            if (fragmentDataInfo.fragmentBagInfo.itemId == rewardList[i].rewardId)
                            {
                                pieceNum = fragmentDataInfo.fragmentBagInfo.count;
                            }
                        }
                        cmInfo.ownCount = pieceNum;
                    }
                }
                else if (rewardList[i].rewardKind == (int)EItemType.ornaments)
                {
                    OrnamentsTemplateVO alikeOrnament = OrnamentsTemplateVODataCenter.GetTemplateVO(rewardList[i].rewardId);
                    // Same split as equipment: fragment > 0 counts ornaments not on heroes,
                    // otherwise the chip stack in the bag, with 0 when no stack exists.
                    if (alikeOrnament.fragment > 0)
                    {
                        cmInfo.ownCount = OrnamentDataCenter.GetShiPingByKeyUnInHero(rewardList[i].rewardId);
                    }
                    else
                    {
                        OrnamentChipsDataInfo ornamentChipsnData = OrnamentDataCenter.GetOrnamentChipsInBag(rewardList[i].rewardId);
                        if (ornamentChipsnData != null)
                        {
                            cmInfo.ownCount = ornamentChipsnData.OrnamentChipsInfo.count;
                        }
                        else
                        {
                            cmInfo.ownCount = 0;
                        }
                    }
                }
                string text = string.Empty;
                // Owning exactly the needed amount counts as enough. Example: 5 owned of 5 needed
                // passes, while 4 of 5 disables the exchange for the whole item.
                if (cmInfo.ownCount >= rewardList[i].rewardCount)
                {
                    text = "[00ff00]{0}/{1}[-]";
                }
                else
                {
                    isAbletoExchange = false;
                    text = "[ff0000]{0}/{1}[-]";
                }

                materialLabelList[i].text = string.Format(text, MUtils.FormatNumberless(cmInfo.ownCount), MUtils.FormatNumberless(rewardList[i].rewardCount));
            }
            else
            {
                needMaterialList[i].gameObject.SetActive(false);
                materialLabelList[i].text = string.Empty;
            }
        }

    }

    /// <summary>
    /// Reads the four fixed item slots in order and skips any with a count of 0 or less, packing
    /// the rest. With only slots 1 and 3 filled, the result has two entries and slot 3 is shown in
    /// the second widget.
    /// </summary>
    private List<RewardData> GetNeedMaterial(ActivityExchangeTemplateVO at)
    {
        List<RewardData> result = new List<RewardData>();
        if (at.itemNum1 > 0)
        {
            result.Add(GetSingleRewardData(at.itemId1, at.itemType1, at.itemNum1));
        }
        if (at.itemNum2 > 0)
        {
            result.Add(GetSingleRewardData(at.itemId2, at.itemType2, at.itemNum2));
        }
        if (at.itemNum3 > 0)
        {
            result.Add(GetSingleRewardData(at.itemId3, at.itemType3, at.itemNum3));
        }
        if (at.itemNum4 > 0)
        {
            result.Add(GetSingleRewardData(at.itemId4, at.itemType4, at.itemNum4));
        }
        return result;
    }

    private RewardData GetSingleRewardData(int id, int type, int count)
    {
        return new RewardData()
        {
            rewardId = id,
            rewardKind = type,
            rewardCount = count,
        };
    }

    /// <summary>
    /// Clears isAbletoExchange even when no request was sent, so repeated clicks send at most one
    /// request until SetInfo runs again.
    /// </summary>
    void exchengeHander(GameObject go)
    {
        if (isAbletoExchange)
        {
            UIOperationActivityExchangePanel.currentdata = currentdata;
            ActivityCGMessage.CG_Request_Exchange(currentdata.exchangeId);
        }
        isAbletoExchange = false;
    }


    /// <summary>
    /// True only when no material is short and the used count is below the template's time limit.
    /// </summary>
    private bool IsAableToExchange()
    {
        if (isAbletoExchange && haveExchangeTime < currentdata.time)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Besides the button and the labels, the click handler is attached only when enabled, so a
    /// disabled item ignores clicks on exchangeBtn.
    /// </summary>
    public void SetBtnStatus(bool isable)
    {
        btn.isEnabled = isable;
        activeLabel.SetActive(isable);
        unactiveLabel.SetActive(!isable);
        if (isable)
        {
            exchangeBtn.onClick = exchengeHander;
        }
        else
        {
            exchangeBtn.onClick = null;
        }
    }
}
