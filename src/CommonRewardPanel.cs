/*
 * Collects reward entries in a static shared list and shows them in a reward panel. Callers call
 * Clear, add entries with AddItem (merges by kind and id) or NewItem (always appends), then call
 * ShowList, which opens the panel with that list and an optional tip text. The panel never empties
 * the list itself, so entries persist until Clear. On open the panel hands the list to the award
 * grid, places the scroll view, shows or hides the tip and moves the list root to match, and
 * stores an optional receiver and method name. On close it sends that method name to the receiver
 * and raises a guide event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CommonRewardPanel : UIPanelCtrlBase
{
    public UIScrollView scrollView;
    public AwardGridCtrl awardCtrl;
    public UILabel labelTipText;
    public Transform awardListRoot;
    /// <summary>
    /// Y position of awardListRoot when no tip is shown; the next field is the Y used when a tip is
    /// shown.
    /// </summary>
    public float awardListHeightWithEmptyTip;
    public float awardListHeightWithNonEmptyTip;

    /// <summary>
    /// Taken from open parameters [2] and [3]; when set, _OnClose sends closeMsgHandleFunc to this
    /// object so the opener learns the panel closed.
    /// </summary>
    private GameObject closeMsgReceiver;
    private string closeMsgHandleFunc;

    /// <summary>
    /// Shared by every caller; AddItem and NewItem write here and ShowList passes this same list as
    /// the first open parameter.
    /// </summary>
    public static List<RewardData> rewardList = new List<RewardData>();

    /// <summary>
    /// Parameters: [0] list of RewardData, [1] optional tip string, [2] receiver GameObject, [3]
    /// method name.
    /// </summary>
    protected override void _OnOpen(params object[] obj)
    {
        if (obj == null || obj.Length == 0)
        {
            Debug.LogError("CommonRewardPanel: no open parameters");
            return;
        }

        if (obj.Length >= 1)
        {
            awardCtrl.ShowAwards(obj[0] as List<RewardData>);
            // With four or fewer entries the scroll view is snapped to x = 0 with zero clip
            // offset. The count checked is the static list, which is the list shown when the panel
            // is opened through ShowList.
            if (rewardList.Count <= 4)
            {
                Vector3 localPostion = scrollView.transform.localPosition;
                localPostion.x = 0;
                scrollView.transform.localPosition = localPostion;
                scrollView.panel.clipOffset = Vector2.zero;
            }
            else
            {
                scrollView.ResetPosition();
            }
        }

        // hasTip stays false when labelTipText is unassigned, when there is no second parameter,
        // or when it is null; an empty string still counts as a tip.
        bool hasTip = false;
        if(labelTipText != null)
        {
            if (obj.Length >= 2)
            {
                string text = (string)obj[1];
                if (text != null)
                {
                    labelTipText.gameObject.SetActive(true);
                    labelTipText.text = text;
                    hasTip = true;
                }
                else
                {
                    labelTipText.gameObject.SetActive(false);
                }
            }
            else
            {
                labelTipText.gameObject.SetActive(false);
            }
        }

        if(hasTip)
        {
            awardListRoot.transform.localPosition = new Vector3(0f, awardListHeightWithNonEmptyTip, 0f);
        }
        else
        {
            awardListRoot.transform.localPosition = new Vector3(0f, awardListHeightWithEmptyTip, 0f);
        }

        // Both values are reset when fewer than four parameters arrive, so an earlier opener's
        // receiver is not told about this close.
        if(obj.Length >= 4)
        {
            closeMsgReceiver = obj[2] as GameObject;
            closeMsgHandleFunc = (string)obj[3];
        }
        else
        {
            closeMsgReceiver = null;
            closeMsgHandleFunc = null;
        }
    }

    protected override void _OnClose()
    {
        if(closeMsgReceiver != null)
        {
            // DontRequireReceiver means nothing is reported if the receiver has no method of that
            // name.
            closeMsgReceiver.SendMessage(closeMsgHandleFunc, SendMessageOptions.DontRequireReceiver);
        }
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.ClosePanelViaClickScreenBlank, 0);
    }


    void OnClick()
    {
        CloseClick();
    }

    public void OnCloseClick()
    {
        CloseClick();
    }

    public static void Clear()
    {
        rewardList.Clear();
    }

    /// <summary>
    /// Kind 0 is ignored. A matching kind and id adds to the existing count, e.g. AddItem(2, 10, 5)
    /// then AddItem(2, 10, 3) leaves one entry with count 8.
    /// </summary>
    public static void AddItem(int itemType, int itemID, int itemCount)
    {
        if (itemType == 0)
        {
            return;
        }

        foreach (RewardData reward in rewardList)
        {
            if (reward.rewardKind == itemType && reward.rewardId == itemID)
            {
                reward.rewardCount += itemCount;
                return;
            }
        }

        var newReward = new RewardData();
        newReward.rewardKind = itemType;
        newReward.rewardId = itemID;
        newReward.rewardCount = itemCount;
        rewardList.Add(newReward);
    }

    /// <summary>
    /// Unlike AddItem this always appends, so repeated kind and id pairs become separate entries.
    /// </summary>
    public static void NewItem(int itemType, int itemID, int itemCount)
    {
        if (itemType == 0)
        {
            return;
        }

        var newReward = new RewardData();
        newReward.rewardKind = itemType;
        newReward.rewardId = itemID;
        newReward.rewardCount = itemCount;
        rewardList.Add(newReward);
    }

    /// <summary>
    /// Adds the given instance itself; null is ignored.
    /// </summary>
    public static void NewItem(RewardData data)
    {
        if (data == null)
        {
            return;
        }

        rewardList.Add(data);
    }

    /// <summary>
    /// The title becomes open parameter [1], which _OnOpen shows as the tip; with no title the tip
    /// is hidden.
    /// </summary>
    public static void ShowList(string title = null)
    {
        if(title == null)
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("CommonRewardPanel", rewardList);
        }
        else
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("CommonRewardPanel", rewardList, title);
        }
    }
}
