/*
 * Previews the three star-reward tiers of a floor, showing up to three reward icons per tier and a
 * got or not-got tip for each tier. SetData totals the stars in climbInfo.passStarList and reads
 * each tier from the dekaron template table. It then compares the total with thresholds of 3, 6
 * and 9 stars. Reward slots with a zero count are hidden.
 */
using UnityEngine;

public class InfiniteTowerPanelAwardsPreviewPage : MonoBehaviour
{
    //data is set at prefab
    public UILabel starCount;

    public UIIconCtrl[] awardsAItems = new UIIconCtrl[3];
    public UIIconCtrl[] awardsBItems = new UIIconCtrl[3];
    public UIIconCtrl[] awardsCItems = new UIIconCtrl[3];

    public GameObject[] gotTipArray = new GameObject[3];
    public GameObject[] notGotTipArray = new GameObject[3];

    public void SetData(int floor)
    {
        GC_Climb_Info_Msg climbInfo = InfiniteTowerDataCenter.climbInfo;

        //当前获得的星数
        int currentstars = 0;
        // The total comes from the cached climb message, not from the floor argument, so it always
        // reflects current progress whichever floor is previewed.
        foreach (PassStar pstar in climbInfo.passStarList)
        {
            currentstars += pstar.starcount;
        }
        starCount.text = currentstars.ToString();

        // Floor 4 gives 413, then 423 and 433 for the second and third tiers. These are the same
        // rows that InfiniteTowerPanel.ShowFloorAwardNotePage pays out.
        int endlessDekaronTemplateVOID = floor * 100 + 10 + 3;//楼层*100 + 关卡*10 + 难度（1 2 3）

        //第1个星奖励
        EndlessDekaronTemplateVO endlessDekaronTemplateVO = StaticDataCenter.GetEndlessDekaronTemplate(endlessDekaronTemplateVOID);
        // A missing tier logs an error and ends the method. Its icons and tips, and those of every
        // later tier, keep whatever an earlier SetData left.
        if (endlessDekaronTemplateVO == null)
        {
            Debug.LogError("EndlessDekaronTemplateVO id = " + endlessDekaronTemplateVOID + " is not found");
            return;
        }
        SetItemInfo(awardsAItems[0], endlessDekaronTemplateVO.rewardLayerID1, endlessDekaronTemplateVO.rewardLayerType1, endlessDekaronTemplateVO.rewardLayerNum1);
        SetItemInfo(awardsAItems[1], endlessDekaronTemplateVO.rewardLayerID2, endlessDekaronTemplateVO.rewardLayerType2, endlessDekaronTemplateVO.rewardLayerNum2);
        SetItemInfo(awardsAItems[2], endlessDekaronTemplateVO.rewardLayerID3, endlessDekaronTemplateVO.rewardLayerType3, endlessDekaronTemplateVO.rewardLayerNum3);

        //unlockTips
        if (currentstars >= 3)
        {
            // Tier 1 counts as got at 3 stars; for example, a total of 5 shows tier 1 as got and
            // tiers 2 and 3 as not got.
            gotTipArray[0].SetActive(true);
            notGotTipArray[0].SetActive(false);
        }
        else
        {
            gotTipArray[0].SetActive(false);
            notGotTipArray[0].SetActive(true);
        }


        //第2个星奖励
        endlessDekaronTemplateVOID = endlessDekaronTemplateVOID + 10;
        endlessDekaronTemplateVO = StaticDataCenter.GetEndlessDekaronTemplate(endlessDekaronTemplateVOID);
        if (endlessDekaronTemplateVO == null)
        {
            Debug.LogError("EndlessDekaronTemplateVO id = " + endlessDekaronTemplateVOID + " is not found");
            return;
        }

        SetItemInfo(awardsBItems[0], endlessDekaronTemplateVO.rewardLayerID1, endlessDekaronTemplateVO.rewardLayerType1, endlessDekaronTemplateVO.rewardLayerNum1);
        SetItemInfo(awardsBItems[1], endlessDekaronTemplateVO.rewardLayerID2, endlessDekaronTemplateVO.rewardLayerType2, endlessDekaronTemplateVO.rewardLayerNum2);
        SetItemInfo(awardsBItems[2], endlessDekaronTemplateVO.rewardLayerID3, endlessDekaronTemplateVO.rewardLayerType3, endlessDekaronTemplateVO.rewardLayerNum3);

        if (currentstars >= 6)
        {
            gotTipArray[1].SetActive(true);
            notGotTipArray[1].SetActive(false);
        }
        else
        {
            gotTipArray[1].SetActive(false);
            notGotTipArray[1].SetActive(true);
        }

        //第3个星奖励
        endlessDekaronTemplateVOID = endlessDekaronTemplateVOID + 10;
        endlessDekaronTemplateVO = StaticDataCenter.GetEndlessDekaronTemplate(endlessDekaronTemplateVOID);
        if (endlessDekaronTemplateVO == null)
        {
            Debug.LogError("EndlessDekaronTemplateVO id = " + endlessDekaronTemplateVOID + " is not found");
            return;
        }
        SetItemInfo(awardsCItems[0], endlessDekaronTemplateVO.rewardLayerID1, endlessDekaronTemplateVO.rewardLayerType1, endlessDekaronTemplateVO.rewardLayerNum1);
        SetItemInfo(awardsCItems[1], endlessDekaronTemplateVO.rewardLayerID2, endlessDekaronTemplateVO.rewardLayerType2, endlessDekaronTemplateVO.rewardLayerNum2);
        SetItemInfo(awardsCItems[2], endlessDekaronTemplateVO.rewardLayerID3, endlessDekaronTemplateVO.rewardLayerType3, endlessDekaronTemplateVO.rewardLayerNum3);

        if (currentstars >= 9)
        {
            gotTipArray[2].SetActive(true);
            notGotTipArray[2].SetActive(false);
        }
        else
        {
            gotTipArray[2].SetActive(false);
            notGotTipArray[2].SetActive(true);
        }
    }

    public void SetItemInfo(UIIconCtrl ctrl, int itemID, int itemType, int itemCount)
    {
        // A count of 0 marks an empty reward slot and hides its icon. Any other count shows the
        // icon and passes it the ID, type and count.
        if (itemCount == 0)
        {
            ctrl.gameObject.SetActive(false);
        }
        else
        {
            ctrl.gameObject.SetActive(true);
            ctrl.SetInfo(itemID, itemType, itemCount, null);
        }
    }


    public void OnCloseBtnClicked()
    {
        this.gameObject.SetActive(false);
    }

}
