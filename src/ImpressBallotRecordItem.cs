/*
 * Fills one row of the player's ballot record grid with the rank, or a not-ranked marker when rank
 * is 0, plus the ballot code and an optional time.
 */
using UnityEngine;

public class ImpressBallotRecordItem : UISuperGridItemCtrl
{
    public UILabel lblBallotTime;
    public UILabel lblBallotCode;
    public UILabel lblRank;
    public GameObject objNotGetRank;
    [HideInInspector]
    public BallotBeanItemData recordData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        recordData = (BallotBeanItemData)data.mDataBase;
        objNotGetRank.SetActive(false);
        // Rank 0 means no placing: the rank label is hidden and objNotGetRank is shown in its
        // place.
        if (recordData.data.rank == 0)
        {
            lblRank.gameObject.SetActive(false);
            objNotGetRank.SetActive(true);
        }
        else
        {
            lblRank.text = string.Format(StormLocalization.Get("Impress_Result_Rank{0}"), recordData.data.rank.ToString());
            lblRank.gameObject.SetActive(true);
            objNotGetRank.SetActive(false);
        }

        lblBallotCode.text = recordData.data.BallotCode.ToString();

        // lblBallotTime is optional, so prefabs without it skip the time.
        if (lblBallotTime != null)
        {
            lblBallotTime.text = recordData.ballotTime.ToString();
        }
    }
}
