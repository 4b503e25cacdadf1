/*
 * Previews the three star-reward tiers of a tower floor. _OnOpen expects exactly one argument, the
 * floor number, and logs an error for any other count. SetData sums stars over the cached climb
 * info, then reads three EndlessDekaron templates. Each template fills one row of three icons and
 * marks that tier as got or not got at 3, 6 and 9 stars. A missing template logs an error and
 * stops, so later rows keep what they showed before.
 */
using UnityEngine;

public class InfiniteTowerAwardsPreviewPanel : UIPanelCtrlBase {

    public UILabel starCount;
    public UIIconCtrl[] awardsAItems = new UIIconCtrl[3];
    public UIIconCtrl[] awardsBItems = new UIIconCtrl[3];
    public UIIconCtrl[] awardsCItems = new UIIconCtrl[3];

    public GameObject[] gotTipArray = new GameObject[3];
    public GameObject[] notGotTipArray = new GameObject[3];

    protected override void _OnOpen(params object[] obj)
    {
        if (obj.Length != 1)
        {
            Debug.LogError("params error");
            return;
        }
        // The argument must be a boxed int, or the cast throws.
        SetData((int)obj[0]);
    }

    protected override void _OnClose()
    {
    }

    protected override void _OnPause()
    {
    }

    protected override void _OnResume()
    {

     }

    public void SetData(int floor)
    {
        GC_Climb_Info_Msg msg = InfiniteTowerDataCenter.climbInfo;
        // Sums starcount over every entry in passStarList.
        int totalStar = 0;
        foreach (PassStar ps in msg.passStarList)
        {
            totalStar += ps.starcount;
        }
        starCount.text = totalStar.ToString();

        //1
        int layerID = floor * 100 + 10 + 3;
        // Template ids are floor × 100 + 13, then +10 for each further tier: floor 5 gives 513,
        // 523 and 533.
        EndlessDekaronTemplateVO endlessTempVO = StaticDataCenter.GetEndlessDekaronTemplate(layerID);
        if (endlessTempVO == null)
        {
            Debug.LogError("EndlessDekaronTemplateVO id = " + layerID + " is not found");
            return;
        }
        SetItemInfo(awardsAItems[0], endlessTempVO.rewardLayerID1, endlessTempVO.rewardLayerType1, endlessTempVO.rewardLayerNum1);
        SetItemInfo(awardsAItems[1], endlessTempVO.rewardLayerID2, endlessTempVO.rewardLayerType2, endlessTempVO.rewardLayerNum2);
        SetItemInfo(awardsAItems[2], endlessTempVO.rewardLayerID3, endlessTempVO.rewardLayerType3, endlessTempVO.rewardLayerNum3);
        // Tier one counts as got at 3 stars or more; tiers two and three need 6 and 9.
        gotTipArray[0].SetActive(totalStar >= 3);
        notGotTipArray[0].SetActive(totalStar < 3);


        //2
        layerID += 10;
        endlessTempVO = StaticDataCenter.GetEndlessDekaronTemplate(layerID);
        if (endlessTempVO == null)
        {
            Debug.LogError("EndlessDekaronTemplateVO id = " + layerID + " is not found");
            return;
        }
        SetItemInfo(awardsBItems[0], endlessTempVO.rewardLayerID1, endlessTempVO.rewardLayerType1, endlessTempVO.rewardLayerNum1);
        SetItemInfo(awardsBItems[1], endlessTempVO.rewardLayerID2, endlessTempVO.rewardLayerType2, endlessTempVO.rewardLayerNum2);
        SetItemInfo(awardsBItems[2], endlessTempVO.rewardLayerID3, endlessTempVO.rewardLayerType3, endlessTempVO.rewardLayerNum3);
        gotTipArray[1].SetActive(totalStar >= 6);
        notGotTipArray[1].SetActive(totalStar < 6);

        //3
        layerID += 10;
        endlessTempVO = StaticDataCenter.GetEndlessDekaronTemplate(layerID);
        if (endlessTempVO == null)
        {
            Debug.LogError("EndlessDekaronTemplateVO id = " + layerID + " is not found");
            return;
        }
        SetItemInfo(awardsCItems[0], endlessTempVO.rewardLayerID1, endlessTempVO.rewardLayerType1, endlessTempVO.rewardLayerNum1);
        SetItemInfo(awardsCItems[1], endlessTempVO.rewardLayerID2, endlessTempVO.rewardLayerType2, endlessTempVO.rewardLayerNum2);
        SetItemInfo(awardsCItems[2], endlessTempVO.rewardLayerID3, endlessTempVO.rewardLayerType3, endlessTempVO.rewardLayerNum3);
        gotTipArray[2].SetActive(totalStar >= 9);
        notGotTipArray[2].SetActive(totalStar < 9);
    }

    public void SetItemInfo(UIIconCtrl ctrl, int itemID, int itemType, int itemCount)
    {
        // An award count of zero hides the slot; any other count shows it and fills the icon.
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
}
