/*
 * Shows one bracket pairing: both roles with their win state, plus an end mark and colored
 * connector lines once a winner exists, and the round number. It keeps the battle id so ClickView
 * can request that battle's report.
 */
using UnityEngine;

public class CompetitionFightCouple : MonoBehaviour
{
    //-----------------------------------------------------------
    // Member Var
    //-----------------------------------------------------------
    public CompetitionRoleCtrl roleACtrl;
    public CompetitionRoleCtrl roleBCtrl;
    public GameObject endMark;
    public UISprite[] lineArray;
    public UILabel lblSessions;
    private long battleinfoid;

    //-----------------------------------------------------------
    // Function
    //-----------------------------------------------------------

    public void SetData(ContestBattleInfo info)
    {
        // Records without exactly two roles leave the widget unchanged.
        if (info.contestRoleList.Count == 2)
        {
            // -1 means undecided, 1 that the first role won, 0 that the second did.
            int winTag = -1;

            if (info.winuid == 0)
            {
                winTag = -1;
            }
            else
            {
                winTag = info.contestRoleList[0].roleKey == info.winuid ? 1 : 0;
            }

            roleACtrl.SetData(info.contestRoleList[0], winTag, 0);
            // The second role gets the opposite tag: 1 becomes 0, 0 becomes 1, and -1 stays -1.
            roleBCtrl.SetData(info.contestRoleList[1], winTag == -1 ? -1 : (winTag + 1) % 2, 0);

            endMark.SetActive(winTag >= 0);

            // Only tags 1 and 0 recolor, so an undecided battle keeps whatever line colors were
            // set before.
            if (winTag == 1)
            {
                SetLineColor(true);
            }
            else if (winTag == 0)
            {
                SetLineColor(false);
            }

            battleinfoid = info.battleinfoid;

            if (lblSessions != null)
            {
                lblSessions.text = string.Format(StormLocalization.Get("Competition_state_roundx"), info.round);
            }
        }
    }

    private void SetLineColor(bool isLeft)
    {
        // The first three lines belong to the first role's side: white when it won and gray
        // otherwise, with the remaining lines colored the other way.
        for (int i = 0, max = lineArray.Length; i < max; i++)
        {
            if (isLeft)
            {
                if (i < 3)
                {
                    lineArray[i].color = Color.white;
                }
                else
                {
                    lineArray[i].color = Color.gray;
                }
            }
            else
            {
                if (i < 3)
                {
                    lineArray[i].color = Color.gray;
                }
                else
                {
                    lineArray[i].color = Color.white;
                }
            }
        } 
    }

    public void ClickView()
    {
        // A battle id of 0 means none is stored, so nothing is requested; the flag is set before
        // the report request.
        if (battleinfoid > 0)
        {
            CompetitionDataCenter.isInPvpRecordShow = true;
            PvpCGMessage.CG_PVP_Battle_Report(battleinfoid);
            Debug.Log("-------ClickView------" + battleinfoid);
        }
    }
}
