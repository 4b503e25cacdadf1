/*
 * Shows today's ballot ranks and the rank rewards. ShowBallotRanks caches the rank list and the
 * isBest flag, then fills the rank grid. OpenBallotRankPanel shows the panel, redraws from the
 * cache and requests fresh ranks from the server. ShowBallotRankRewards lists every LuckDraw
 * template. Opening and closing set isBallotRankPanelOpen on the ballot panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class ImpressBallotTodayRankPanel : MonoBehaviour {

    public GameObject BallotRankPanel;

    public UISuperGrid gridCQRanks;
    public GameObject prefabCQRank;

    public UISuperGrid gridRewards;
    public GameObject prefabRewards;

    private List<BallotRankBean> ballotRanks;
    private int isBestRank;
    public void ShowBallotRanks(List<BallotRankBean> Ballots, int isBest)
    {
        isBestRank = isBest;
        ballotRanks = Ballots;

        OnShowRanks(ballotRanks,isBestRank);
    }

    public void OnShowRanks(List<BallotRankBean> Ballots, int isBest)
    {
        // Items are built from the cached ballotRanks. A null cache yields an empty list, which is
        // still pushed to the grid.
        List<BallotRankBeanItemData> datas = new List<BallotRankBeanItemData>();
        if (ballotRanks != null)
        {
            foreach (var bean in ballotRanks)
            {
                BallotRankBeanItemData data = new BallotRankBeanItemData();
                // When isBest is 1, the reward id equals the rank; otherwise it is rank + 1. So
                // rank 3 maps to 3 or 4.
                if (isBest == 1)
                {
                    data.rankRewardID = bean.rank;
                }
                else
                {
                    data.rankRewardID = bean.rank + 1;
                }

                data.data = bean;
                datas.Add(data);
            }
        }

        if (gridCQRanks != null && prefabCQRank != null)
        {
            gridCQRanks.SetInfoList(datas, prefabCQRank, false, false);
        }
    }

    public void ShowBallotRankRewards()
    {
        List<LuckDrawTemplateVO> showRewards = new List<LuckDrawTemplateVO>();
        // Without a data center instance, the reward grid is given an empty list.
        if (LuckDrawTemplateVODataCenter.instance != null)
        {
            foreach (var item in LuckDrawTemplateVODataCenter.instance.array)
            {
                LuckDrawTemplateVO showData = new LuckDrawTemplateVO();
                showData = item;
                showRewards.Add(showData);
            }
        }

        if (gridRewards != null && prefabRewards != null)
        {
            gridRewards.SetInfoList(showRewards, prefabRewards, false, false);
        }
        
    }

    public void OpenBallotRankPanel()
    {
        // Runs only when the panel is hidden, so repeated opens do not request ranks again.
        if (!BallotRankPanel.gameObject.activeInHierarchy)
        {
            ImpressPanel.instance.panelImpressBallot.isBallotRankPanelOpen = true;
            BallotRankPanel.gameObject.SetActive(true);
            OnShowRanks(ballotRanks, isBestRank);
            ImpressCGMessage.CG_Show_Ranks(true);
        }
    }

    public void CloseBallotRankPanel()
    {
        if (BallotRankPanel.gameObject.activeInHierarchy)
        {
            BallotRankPanel.gameObject.SetActive(false);
        }
        // The open flag is cleared even when the panel was already hidden.
        ImpressPanel.instance.panelImpressBallot.isBallotRankPanelOpen = false;
    }
}

/// <summary>
/// Pairs a rank bean with the reward id derived from it in OnShowRanks.
/// </summary>
public class BallotRankBeanItemData
{
    public int rankRewardID;
    public BallotRankBean data;
}
