/*
 * Fills up to four preview icons for a lottery. Recommended entries from the normal library come
 * first, and recommended entries from the ten-times library fill any slots left. Icons without a
 * reward are hidden. SetDropItemData copies a library row into a RewardData, and OnItemClick opens
 * the tooltip for a clicked icon.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 宝藏界面预览时时限英雄或者装备的预览
/// </summary>
public class TreasurePreviewUIPanel : MonoBehaviour
{
    /// <summary>
    /// 限时宝藏允许预览单位的数组
    /// </summary>
    public UIIconCtrl[] awardCtrlArray = new UIIconCtrl[4];

    /// <summary>
    /// 刷新显示预览英雄的限时Icon
    /// </summary>
    /// <param name="treasureID">限时宝藏的模板ID</param>    
    public void RefreshPreviewHeroData( int treasureID )
    {
        LotteryTemplateVO lotteryTmp = LotteryTemplateVODataCenter.GetTemplateVO(treasureID, true);
        // An unknown treasureID leaves the icons as they were.
        if( lotteryTmp != null )
        {
            List<RewardData> rewards = new List<RewardData>();
            List<ItemLibraryTemplateVO> normalLibraryTmpLst = StaticDataCenter.GetItemLibraryTemplateVOList(lotteryTmp.library);
            List<ItemLibraryTemplateVO> tenLibraryTmpLst = StaticDataCenter.GetItemLibraryTemplateVOList(lotteryTmp.tenTimes);

            foreach( ItemLibraryTemplateVO iltVO in normalLibraryTmpLst )
            {
                if( iltVO.isRecommend == 1 )
                {
                    RewardData recItem = new RewardData();
                    SetDropItemData( ref recItem, iltVO );
                    rewards.Add( recItem );
                    // The cap of four matches the flag array. Three recommended normal items, for
                    // example, leave one slot for the first recommended ten-times item.
                    if( rewards.Count >= 4 )
                    {
                        break;
                    }
                }
            }
            foreach( ItemLibraryTemplateVO iltVO in tenLibraryTmpLst )
            {
                // This check comes before the recommend test, so the loop ends at once if the
                // first loop already filled four slots.
                if( rewards.Count >= 4 )
                {
                    break;
                }
                if( iltVO.isRecommend == 1 )
                {
                    RewardData recItem = new RewardData();
                    SetDropItemData( ref recItem, iltVO );
                    rewards.Add( recItem );
                    if( rewards.Count >= 4 )
                    {
                        break;
                    }
                }
            }
            int index = 0;
            // The pass below visits four icons, so awardCtrlArray needs at least four entries.
            // With two rewards, icons 0 and 1 show and icons 2 and 3 are hidden.
            bool[] awardCtrlDisplayFlag = new bool[4];
            foreach( RewardData da in rewards )
            {
                if( index < awardCtrlArray.Length )
                {
                    awardCtrlArray[index].gameObject.SetActive( true );
                    awardCtrlArray[index].SetInfo(da.rewardId, da.rewardKind, da.rewardCount, null);
                    awardCtrlDisplayFlag[index] = true;
                }
                index++;
            }
            for( int i = 0; i < awardCtrlDisplayFlag.Length; ++i )
            {
                awardCtrlArray[i].gameObject.SetActive( awardCtrlDisplayFlag[i] );
            }
        }
    }
    /// <summary>
    /// 设置限时预览单项的数据
    /// </summary>
    /// <param name="da">数据对象</param>
    /// <param name="itemLib">物品库模板数据</param>
    private void SetDropItemData( ref RewardData da, ItemLibraryTemplateVO itemLib )
    {
        da.rewardKind = itemLib.itemType;
        da.rewardCount = itemLib.itemNum;
        da.rewardId = itemLib.itemID;
    }

    /// <summary>
    /// 限时物品预览被点击
    /// </summary>
    /// <param name="itemCtrl"></param>
    public void OnItemClick(UIIconCtrl itemCtrl)
    {
        if (itemCtrl != null)
        {
            MUtils.ShowItemPoptips( itemCtrl.itemType,itemCtrl.itemId, itemCtrl.transform );
        }
    }
}
