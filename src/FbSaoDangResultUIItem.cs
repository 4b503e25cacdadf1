/*
 * Fills one sweep-result row from a RewardsInfo. Currency-like rewards go into up to three fixed
 * icon slots and item rewards into the award grid. A null or empty entry shows only the end label,
 * in a shorter cell.
 */
using System.Collections.Generic;

public class FbSaoDangResultUIItem : UISuperGridItemCtrl
{
    public AwardGridCtrl awardGrid;
    public UnityEngine.GameObject objRewardInfo;
    public UnityEngine.GameObject objEndLbl;

    public UIIconCtrl[] awardCtrlArray = new UIIconCtrl[3];

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // A null payload is passed on as null and is then handled as the end entry.
        this.SetContent(data.mDataBase == null ? null : (RewardsInfo)data.mDataBase);
    }

    public void SetContent(RewardsInfo hookRewardInfo)
    {
        this.objEndLbl.gameObject.SetActive(hookRewardInfo == null || hookRewardInfo.rewardDataList.Count == 0);
        this.objRewardInfo.gameObject.SetActive(hookRewardInfo != null && hookRewardInfo.rewardDataList.Count > 0);

        cellWidth = 750;
        this.cellHeight = hookRewardInfo == null || hookRewardInfo.rewardDataList.Count == 0 ? 150 : 220;

        // The early return leaves the icon slots untouched; they stay hidden because objRewardInfo
        // is off.
        if (hookRewardInfo == null || hookRewardInfo.rewardDataList.Count == 0)
        {
            return;
        }

        List<RewardData> normalRewardList = new List<RewardData>();
        int iconIndex = 0;
        bool[] showIconActiveArray = new bool[3];//默认false

        //分类处理奖励数据
        foreach (RewardData reward in hookRewardInfo.rewardDataList)
        {
            EItemType rewardKind = (EItemType)reward.rewardKind;
            switch (rewardKind)
            {
                case EItemType.Gold:
                case EItemType.PlayerExp:
                case EItemType.HeroExp:
                case EItemType.Diamond:
                    // Only positive amounts take a slot, in list order. A fourth or later amount
                    // is counted but not shown.
                    if (reward.rewardCount > 0)
                    {
                        if (iconIndex < this.awardCtrlArray.Length)
                        {
                            this.awardCtrlArray[iconIndex].gameObject.SetActive(true);
                            this.awardCtrlArray[iconIndex].SetInfo(reward.rewardId, reward.rewardKind, reward.rewardCount, null);

                            showIconActiveArray[iconIndex] = true;
                        }
                        ++iconIndex;
                    }
                    break;
                case EItemType.NormalItem:
                case EItemType.EquipmentAndDebris:
                case EItemType.HeroDebris:
                case EItemType.Hero:
                case EItemType.GoodieBag:
                case EItemType.ExpItem:
                case EItemType.ornaments:
                case EItemType.Exchange:
                    // Item-type rewards go to the grid; kinds not listed in this switch are
                    // dropped.
                    normalRewardList.Add(reward);
                    break;
                default:
                    break;
            }
        }

        // Slots not filled by this call are hidden, so icons from a previous SetContent do not
        // linger. For example, Gold 100, Diamond 0 and HeroExp 50 show slots 0 and 1 and hide slot
        // 2. awardCtrlArray needs at least three entries.
        for (int i = 0; i < showIconActiveArray.Length; i++)
        {
            this.awardCtrlArray[i].gameObject.SetActive(showIconActiveArray[i]);
        }

        awardGrid.ShowAwards(normalRewardList);
    }
}
