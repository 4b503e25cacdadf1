/*
 * Shows the outcome of a ballot draw once the shaking animation is over. ShowResult stores the
 * beans and the draw count, then schedules one of two views with Invoke. A single draw shows the
 * newest bean, and several draws list the newest records. The delay is the length of the YaoDong01
 * clip when that clip exists, and zero otherwise. Both views re-enable btnCQ before checking data.
 * OnCloseResult hides the panel and clears the open flag that ShowResult set.
 */
using UnityEngine;
using System.Collections.Generic;

public class ImpressBallotResultPanel : MonoBehaviour
{
    public ImpressBallotResultNumber firstNumber;
    public UILabel lblResultNuber;
    public UILabel lblRank;

    public UISuperGrid gridResults;
    public GameObject prefabResult;

    public GameObject objOneTimesResultPanel;
    public GameObject objManyTimesResultPanel;

    private List<BallotBean> ballotBeans;
    private int ballotTimes = 0;

    public void ShowResult(List<BallotBean> beans, int times)
    {
        ImpressPanel.instance.panelImpressBallot.isBallotResultPanelOpen = true;
        ballotBeans = beans;
        ballotTimes = times;

        if(ImpressPanel.instance != null&&
            ImpressPanel.instance.panelImpressBallot != null&&
           ImpressPanel.instance.panelImpressBallot.aniQianTong != null&&
            ImpressPanel.instance.panelImpressBallot.aniQianTong.GetClip(QianTongAniType.YaoDong01.ToString()) != null)
        {
            if (times == 1)
            {
                // Invoke finds the method by its string name, so renaming OnShowResult or
                // ShowBallotRecords silently stops the view from appearing.
                Invoke("OnShowResult", ImpressPanel.instance.panelImpressBallot.aniQianTong.GetClip(QianTongAniType.YaoDong01.ToString()).length);
            }
            else
            {
                Invoke("ShowBallotRecords", ImpressPanel.instance.panelImpressBallot.aniQianTong.GetClip(QianTongAniType.YaoDong01.ToString()).length);
            }
        }
        else
        {
            if (times == 1)
            {
                Invoke("OnShowResult", 0);
            }
            else
            {
                Invoke("ShowBallotRecords", 0);
            }
        }
    }

    private void OnShowResult()
    {
        ImpressPanel.instance.panelImpressBallot.btnCQ.enabled = true;
        if (ballotBeans == null)
        {
            return;
        }

        // Picks the bean with the greatest time. The strict comparison means a tie keeps the
        // earlier bean in list order.
        BallotBean result = null;
        foreach (var bean in ballotBeans)
        {
            if (result == null)
            {
                result = bean;
            }
            else
            {
                if (result.time < bean.time)
                {
                    result = bean;
                }
            }
        }

        if (result != null)
        {
            // firstNumber gets the code divided by 1000, while the label below shows the whole
            // code.
            firstNumber.ShowNum(result.BallotCode / 1000);
            lblResultNuber.text = result.BallotCode.ToString();
            // A rank of 0 is shown as the no-rank text.
            if (result.rank != 0)
            {
                lblRank.text = string.Format(StormLocalization.Get("Impress_Result_Rank{0}"),result.rank.ToString());
            }
            else
            {
                lblRank.text = StormLocalization.Get("Impress_lable_NoRank");
            }
            objOneTimesResultPanel.gameObject.SetActive(true);
            objManyTimesResultPanel.gameObject.SetActive(false);
            gameObject.SetActive(true);
        }      
    }

    private void ShowBallotRecords()
    {
        ImpressPanel.instance.panelImpressBallot.btnCQ.enabled = true;
        if (ballotBeans == null)
        {
            return;
        }

        // Sorts the stored list in place, newest first, so the list passed to ShowResult is
        // reordered too.
        ballotBeans.Sort(BallotResultSortFunc);
        List<BallotBeanItemData> showdatas = new List<BallotBeanItemData>();
        // Takes the first ballotTimes beans and numbers them down from ballotTimes. With times 3
        // and beans sorted as t5, t4, t3, t2, this gives (t5,3), (t4,2), (t3,1). Reverse then puts
        // (t3,1) first. If there are fewer beans than times, the numbering never reaches 1.
        int cqTimes = ballotTimes;
        foreach (var bean in ballotBeans)
        {
            if(cqTimes == 0)
            {
                break;
            }
            BallotBeanItemData data = new BallotBeanItemData();
            data.data = bean;
            data.ballotTime = cqTimes;
            showdatas.Add(data);
            cqTimes--;
        }
        showdatas.Reverse();
        gridResults.SetInfoList(showdatas, prefabResult, false, false);

        objOneTimesResultPanel.gameObject.SetActive(false);
        objManyTimesResultPanel.gameObject.SetActive(true);
        gameObject.SetActive(true);
    }

    private static int BallotResultSortFunc(BallotBean ballotA, BallotBean ballotB)
    {
        // Negating the comparison sorts by time in descending order.
        return -1 * ballotA.time.CompareTo(ballotB.time);
    }

    public void OnCloseResult()
    {
        gameObject.SetActive(false);
        ImpressPanel.instance.panelImpressBallot.isBallotResultPanelOpen = false;
    }

}
