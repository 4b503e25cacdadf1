/*
 * Lays out the knockout bracket from a list of battle records in fixed order. Records 0 to 3 feed
 * the quarterfinal pairs, 4 and 5 the two semifinal slots, and 6 the final, so the list length
 * tells how far the bracket has got. SetData picks the title and timer for the stage, then
 * SetTop8Result fills the pairs and shows or hides the semifinal and champion widgets. It hands
 * the later rounds to SetTop2Result and SetChampion, which use isLeft to choose a semifinal slot
 * and GetWinRole to turn a winner id into a role record.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// 淘汰赛对战情况
public class CompetionTop8Ctrl : MonoBehaviour
{
    //-----------------------------------------------------------
    // Member Var
    //-----------------------------------------------------------
    //top8
    public CompetitionFightCouple[] top8CoupleArray;

    //top2
    public CompetitionRoleCtrl[] top2RoleArray;

    //champion
    public CompetitionRoleCtrl championRoleCtrl;

    /// <summary>
    /// Two connector lines into the champion: SetTop8Result resets both to gray once semifinals
    /// exist, and SetChampion turns the winning side's line white.
    /// </summary>
    public UISprite[] lineArray;
    public UILabel lblTitle;
    public UILabel lblTitle1;
    public UILabel lblTitle2;

    //倒计时
    public UICountDownTimer lblTime;

    public GameObject bg;

    //-----------------------------------------------------------
    // Function
    //-----------------------------------------------------------

    public void SetData(List<ContestBattleInfo> battleResultInfoList, bool isReview)
    {
        bg.SetActive(true);
        // Fewer than four records cannot fill the quarterfinal pairs, so the view is left with
        // only the background switched on.
        if (battleResultInfoList.Count < 4) return;

        // Review mode shows one fixed title with no countdown and no status text.
        if (isReview)
        {
            lblTime.gameObject.SetActive(false);
            lblTitle.gameObject.SetActive(false);
            lblTitle1.gameObject.SetActive(true);
            lblTitle2.gameObject.SetActive(false);
            lblTitle1.text = StormLocalization.Get("Competition_knockoutBattle");
        }
        else
        {
            // Four records mean only quarterfinals are known, six mean both semifinals and seven
            // the final; a count of five leaves the title text as it was.
            lblTitle.gameObject.SetActive(true);
            lblTitle1.gameObject.SetActive(false);

            //title
            if (battleResultInfoList.Count == 4)
            {
                lblTitle.text = StormLocalization.Get("Competition_knockoutBattle_four");
            }
            else if (battleResultInfoList.Count == 6)
            {
                lblTitle.text = StormLocalization.Get("Competition_knockoutBattle_half");
            }
            else if (battleResultInfoList.Count == 7)
            {
                lblTitle.text = StormLocalization.Get("Competition_knockoutBattle_finals");
            }

            // During the elimination adjustment phase a countdown runs and calls TimeOver on this
            // object when it ends; in any other phase a fixed in-progress text takes its place.
            if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_ADJUSTMENT)
            {
                lblTime.gameObject.SetActive(true);
                lblTitle2.gameObject.SetActive(false);

                lblTime.StartCountDown(CompetitionDataCenter.GetCountDownTime(),
                                   gameObject,
                                   "TimeOver",
                                   UICountDownTimer.TimerType.SystemTime,
                                   0);
            }
            else
            {
                lblTime.gameObject.SetActive(false);
                lblTitle2.gameObject.SetActive(true);

                lblTitle2.text = StormLocalization.Get("Competition_knockoutBattle_Doing");
            }
        }

        SetTop8Result(battleResultInfoList);
    }

    private void SetTop8Result(List<ContestBattleInfo> knockoutResoult)
    {
        // top8
        int maxResultCount = knockoutResoult.Count;
        // Reads one record per pair by index, so the list must hold at least as many records as
        // there are pair widgets.
        for (int i = 0, max = top8CoupleArray.Length; i < max; i++)
        {
            top8CoupleArray[i].SetData(knockoutResoult[i]);
        }

        // top2
        if (maxResultCount < 5)
        {
            // With no semifinal record yet, the semifinal portraits, their lines and the champion
            // are all hidden.
            lineArray[0].gameObject.SetActive(false);
            lineArray[1].gameObject.SetActive(false);
            top2RoleArray[0].gameObject.SetActive(false);
            top2RoleArray[1].gameObject.SetActive(false);
            championRoleCtrl.gameObject.SetActive(false);
        }
        else
        {
            lineArray[0].gameObject.SetActive(true);
            lineArray[1].gameObject.SetActive(true);
            // Lines start gray each time; only a decided final in SetChampion makes one white.
            lineArray[0].color = Color.gray;
            lineArray[1].color = Color.gray;
            top2RoleArray[0].gameObject.SetActive(true);
            top2RoleArray[1].gameObject.SetActive(true);
            championRoleCtrl.gameObject.SetActive(true);
        }
        if (maxResultCount >= 5)
        {
            // An undecided semifinal has no winner to place, so record 4 defaults to the left slot
            // and record 5 (below) to the right.
            if (knockoutResoult[4].winuid == 0)
            {
                SetTop2Result(knockoutResoult[4], true);
            }
            else
            {
                SetTop2Result(knockoutResoult[4], isLeft(knockoutResoult, knockoutResoult[4]));
            }
        }

        if (maxResultCount >= 6)
        {
            if (knockoutResoult[5].winuid == 0)
            {
                SetTop2Result(knockoutResoult[5], false);
            }
            else
            {
                SetTop2Result(knockoutResoult[5], isLeft(knockoutResoult, knockoutResoult[5]));
            }
        }

        // champion
        if (maxResultCount == 7)
        {
            // Once the final exists, both semifinal slots are drawn again with the final's winner
            // id, so that only the finalist who won keeps the winning tag.
            SetTop2Result(knockoutResoult[4], isLeft(knockoutResoult, knockoutResoult[4]), knockoutResoult[6].winuid);
            SetTop2Result(knockoutResoult[5], isLeft(knockoutResoult, knockoutResoult[5]), knockoutResoult[6].winuid);
            SetChampion(knockoutResoult[6]);
        }
        else
        {
            // Clears the champion widget while the final is missing.
            SetChampion(null);
        }
    }

    /// <summary>
    /// winID stays 0 until a final winner is passed in.
    /// </summary>
    private void SetTop2Result(ContestBattleInfo info, bool isLeft, long winID = 0)
    {
        int winTag = -1;

        if (info.winuid == 0)
        {
            winTag = -1;
        }
        else
        {
            winTag = info.contestRoleList[0].roleKey == info.winuid ? 1 : 0;
        }

        ContestRoleInfo role = GetWinRole(info);

        // This is the tag actually passed on. With winID 0 every semifinal slot gets 1; with a
        // final winner it is 1 only when this battle's winner has that id, else 0. Example:
        // semifinal winners A and B, final won by B, so A's slot gets 0 and B's gets 1.
        winTag = winID == 0 ? 1 : GetWinRole(info).roleKey == winID ? 1 : 0;

        if (isLeft)
        {
            // An undecided battle fills the slot with no role but still passes its battle id.
            if (info.winuid == 0)
            {
                top2RoleArray[0].SetData(null, winTag, info.battleinfoid);
            }
            else
            {
                top2RoleArray[0].SetData(role, winTag, info.battleinfoid);
            }
        }
        else
        {
            if (info.winuid == 0)
            {
                top2RoleArray[1].SetData(null, winTag, info.battleinfoid);
            }
            else
            {
                top2RoleArray[1].SetData(role, winTag, info.battleinfoid);
            }
        }
    }

    private void SetChampion(ContestBattleInfo info)
    {
        if (info == null)
        {
            championRoleCtrl.SetData(null, -1, 0);
            return;
        }

        //set role
        if (info.winuid > 0)
        {
            // A positive winner id counts as decided. The line on the side of the final's first
            // role turns white when that role won; otherwise the second line does.
            championRoleCtrl.SetData(GetWinRole(info), 1, info.battleinfoid);

            //set line
            if (info.winuid == info.contestRoleList[0].roleKey)
            {
                lineArray[0].color = Color.white;
                lineArray[1].color = Color.gray;
            }
            else
            {
                lineArray[0].color = Color.gray;
                lineArray[1].color = Color.white;
            }
        }
        else
        {
            // A winner id of zero or less leaves the champion slot empty.
            championRoleCtrl.SetData(null, -1, 0);
        }
    }

    private ContestRoleInfo GetWinRole(ContestBattleInfo info)
    {
        // Any winner id that does not match the first role, 0 included, yields the second role.
        if (info.winuid == info.contestRoleList[0].roleKey)
        {
            return info.contestRoleList[0];
        }
        return info.contestRoleList[1];
    }

    /// <summary>
    /// Walks records 0 through 4 and returns true when the first role of info won an even-indexed
    /// one (0, 2 or 4). Example: if that role won record 2, the loop returns true at index 2 and
    /// the battle goes in the left slot.
    /// </summary>
    private bool isLeft(List<ContestBattleInfo> knockoutResoult, ContestBattleInfo info)
    {
        int index = 0;

        foreach (ContestBattleInfo knockout in knockoutResoult)
        {
            if (info.contestRoleList[0].roleKey == knockout.winuid && index%2 == 0)
            {
                return true;
            }

            // Stops after index 4, so records 5 and 6 are never compared.
            if (index == 4) break;
            index++;
        }
        return false;
    }
}
