/*
 * Summarises a sweep over the three levels of one tower floor. Record snapshots the level reached
 * (climbInfo.pass) and the stars earned before the sweep. SetData then lists per-level rewards for
 * the remaining levels and sums the floor's layer rewards for star thresholds newly reached,
 * passing them to awardGrid. Record must run before SetData, because both curLevel and curStars
 * drive the calculation. OK hides the page and notifies InfiniteTowerPanel.
 */
using StaticData;
using System.Collections.Generic;
using UnityEngine;

public class InfiniteTowerPanelSweepResultPage : MonoBehaviour
{
    public UILabel[] awardACountArray = new UILabel[3];

    public UILabel[] awardBCountArray = new UILabel[3];

    public UILabel[] levelTitleArray = new UILabel[3];

    public GameObject[] awardCtrlArray = new GameObject[3];

    public AwardGridCtrl awardGrid;

    [HideInInspector]
    public int curLevel = 1;

    [HideInInspector]
    public int curStars;

    /// <summary>
    /// The next free result row; SetData resets it, and SetLevelData advances it for each level
    /// shown.
    /// </summary>
    int ctrlIndex;

    public void Record()
    {
        curLevel = InfiniteTowerDataCenter.climbInfo.pass;
        curStars = 0;

        foreach (var passStar in InfiniteTowerDataCenter.climbInfo.passStarList)
        {
            curStars += passStar.starcount;
        }
    }

    public void SetData(int floorID)
    {
        // Level IDs follow floorID*100 + 10*level + 3, so floor 5 gives 513, 523 and 533.
        int levelID = floorID * 100 + 10 + 3;
        int layerAward1Count = 0, layerAward2Count = 0;
        // Assumes three stars for each level from curLevel to 3, plus the recorded stars. With
        // curLevel 2 and curStars 3, this gives (3-2+1)*3+3 = 9.
        int sweepStars = (3 - curLevel + 1) * 3 + curStars;
        ctrlIndex = 0;

        SetLevelData(1, levelID, sweepStars, ref layerAward1Count, ref layerAward2Count);
        levelID += 10;
        SetLevelData(2, levelID, sweepStars, ref layerAward1Count, ref layerAward2Count);
        levelID += 10;
        SetLevelData(3, levelID, sweepStars, ref layerAward1Count, ref layerAward2Count);

        // Hides the rows beyond those SetLevelData filled.
        for (int index = 0; index < awardCtrlArray.Length; ++index)
        {
            awardCtrlArray[index].SetActive(index < ctrlIndex);
        }

        // After two increments, levelID is the third level's ID, so the layer reward kinds and IDs
        // come from level 3's template.
        EndlessDekaronTemplateVO layerTemplate = StaticDataCenter.GetEndlessDekaronTemplate(levelID);

        List<RewardData> rewardList = new List<RewardData>();

        RewardData reward1 = new RewardData();
        reward1.rewardKind = layerTemplate.rewardLayerType1;
        reward1.rewardId = layerTemplate.rewardLayerID1;
        reward1.rewardCount = layerAward1Count;
        rewardList.Add(reward1);

        RewardData reward2 = new RewardData();
        reward2.rewardKind = layerTemplate.rewardLayerType2;
        reward2.rewardId = layerTemplate.rewardLayerID2;
        reward2.rewardCount = layerAward2Count;
        rewardList.Add(reward2);

        awardGrid.ShowAwards(rewardList);
    }

    void SetLevelData(int levelIndex, int levelID, int sweepStars, ref int layerAward1Count, ref int layerAward2Count)
    {
        EndlessDekaronTemplateVO levelTemplate = StaticDataCenter.GetEndlessDekaronTemplate(levelID);
        if (levelTemplate == null)
        {
            // A missing template skips both the row and the layer reward count for that level.
            Debug.LogError("EndlessDekaronTemplateVO id = " + levelID + "is not found");
            return;
        }

        // Rows are added only for levels from curLevel upward. With curLevel 2, rows 0 and 1 show
        // levels 2 and 3.
        if (curLevel <= levelIndex)
        {
            string levelTitle = "Id_General_" + levelIndex;
            levelTitleArray[ctrlIndex].text = string.Format(
                StormLocalization.Get("Id_InfiniteTower_LevelX"), StormLocalization.Get(levelTitle));
            awardACountArray[ctrlIndex].text = levelTemplate.rewardNum1.ToString();
            awardBCountArray[ctrlIndex].text = levelTemplate.rewardNum2.ToString();
            ++ctrlIndex;
        }

        // Level n's threshold is 3n stars, and it counts only if the sweep reaches it and the
        // recorded stars did not. With curStars 3 and sweepStars 9, level 1 (3) is skipped while
        // levels 2 (6) and 3 (9) add layer rewards.
        int maxStarsInLevel = levelIndex * 3;
        if (sweepStars >= maxStarsInLevel && maxStarsInLevel > curStars)
        {
            layerAward1Count = layerAward1Count + levelTemplate.rewardLayerNum1;
            layerAward2Count = layerAward2Count + levelTemplate.rewardLayerNum2;
        }
    }

    public void OnOkBtnClicked()
    {
        gameObject.SetActive(false);
        InfiniteTowerPanel.intance.OnSweepPageClosed();
    }
}
