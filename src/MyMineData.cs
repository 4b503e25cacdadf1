/*
 * Shows the player's two mine slots, normal and gold, from the infoList of a page reply. Each slot
 * gets the mine's small picture, or a default image, and a status text. The template IDs stored
 * for the slots decide whether a click opens GrabMineDetailPanel for that mine or shows a tip that
 * the slot is empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static StaticDataCenter;

public class MyMineData : MonoBehaviour
{
    private const int HelperStatus = 0;
    private const int OwnererStatus = 1;
    private const int DefaultImgId = 9018000;

    public Transform NormalMine;
    public UIEventListener NormalBtn;
    public UILabel NormalLabel;
    public UIImageCtrl NormalImg;

    public Transform GoldMine;
    public UIEventListener GoldBtn;
    public UILabel GoldLabel;
    public UIImageCtrl GoldImg;

    /// <summary>
    /// Template IDs of the mines in the normal and gold slots; 0 means the slot is empty.
    /// </summary>
    private int firstMine;
    private int secondMine;

    void Awake()
    {
        // The labels stay blank until the first RefreshMineInfo.
        NormalLabel.text = string.Empty;
        GoldLabel.text = string.Empty;
    }

    // Use this for initialization
    void Start()
    {
        RegistClickBtnEvent();
    }

    private void RegistClickBtnEvent()
    {
        NormalBtn.onClick = (go) => {
            if (firstMine.Equals(0))
            {
                UIPopTipsManager.PopText(StormLocalization.Get("GrabMine_None_tips"),true,"ffffff");
                return;
            }
            UIPanelManagerMainCity.GetInstance().OpenPanel("GrabMineDetailPanel",firstMine);
            
                };
        GoldBtn.onClick = (go) => {
            if (secondMine.Equals(0))
            {
                UIPopTipsManager.PopText(StormLocalization.Get("GrabMine_None_tips"),true,"ffffff");
                return;
            }
            UIPanelManagerMainCity.GetInstance().OpenPanel("GrabMineDetailPanel",secondMine);
        };
    }

    public void RefreshMineInfo(GC_Tab_Data_Msg msg)
    {
        // Entries missing from the list keep id 0 and are still looked up. A null template leaves
        // its slot empty.
        int firstMineId = 0;
        int secondMineId = 0;

        string firstStatus = StormLocalization.Get("GrabMine_Empty");
        string secondStatus = StormLocalization.Get("GrabMine_Empty");

        // Only the first two entries are read.
        List<MyMineInfo> mineinfo = msg.infoList;
        if (mineinfo.Count > 0)
        {
            firstMineId = mineinfo[0].mineId;
        }

        if (mineinfo.Count > 1)
        {
            secondMineId = mineinfo[1].mineId;
        }

        mineTemplateVO firstmineVo = StaticDataCenter.GetMineDataByID(firstMineId);
        mineTemplateVO secondmineVo = StaticDataCenter.GetMineDataByID(secondMineId);
        mineTemplateVO normalmine = null;
        mineTemplateVO goldmine = null;

        // Slots are chosen by the template's areaid, not by list order. The first entry goes to
        // the normal slot only for areaid 1, and the second goes to the gold slot only for areaid
        // 2. If both entries have areaid 1, the second overwrites the normal slot and the gold
        // slot stays empty.
        if (firstmineVo != null)
        {
            if (firstmineVo.areaid == 1)
            {
                normalmine = firstmineVo;
                firstStatus = GetStatusString(mineinfo[0].status);
            }
            else
            {
                goldmine = firstmineVo;
                secondStatus = GetStatusString(mineinfo[0].status);
            }
        }

        if (secondmineVo != null)
        {
            if (secondmineVo.areaid == 2)
            {
                goldmine = secondmineVo;
                secondStatus = GetStatusString(mineinfo[1].status);
            }
            else
            {
                normalmine = secondmineVo;
                firstStatus = GetStatusString(mineinfo[1].status);
            }

        }

        // Empty slots show DefaultImgId.
        int defaultfirstMineId = normalmine == null ? DefaultImgId : normalmine.LittlePicID;
        int defaultSecondMineId = goldmine == null ? DefaultImgId : goldmine.LittlePicID;

        firstMine = normalmine == null ? 0 : normalmine.ID;
        secondMine = goldmine == null ? 0 : goldmine.ID;

        NormalImg.SetImage(defaultfirstMineId);
        NormalLabel.text = firstStatus;

        GoldImg.SetImage(defaultSecondMineId);
        GoldLabel.text = secondStatus;
    }

    private string GetStatusString(int status)
    {
        // A status of 1 reads as exploited, 0 as assisted, and any other value as empty.
        string temp = StormLocalization.Get("GrabMine_Empty");
        if (status == OwnererStatus)
        {
            temp = StormLocalization.Get("GrabMine_Have_Exploited");
        }
        else if (status == HelperStatus)
        {
            temp = StormLocalization.Get("GrabMine_Have_Assisted");
        }

        return temp;
    }
}
