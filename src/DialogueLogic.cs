/*
 * Loads all dialogue template lines once, sorts them by ID, and treats a run of consecutive lines
 * that share a dialogueID as one dialogue. That run is returned as an index range into the sorted
 * list. PlayDialog stores the range in curDialogue, opens DialoguePanel and raises the guide start
 * event. FinishDialogImmediatly or PlayEnd clears curDialogue, runs the stored callback and raises
 * the finish event. Only one dialogue can play at a time, because a non-null curDialogue blocks
 * PlayDialog.
 */
using UnityEngine;
using Engine.Templates;
using System.Collections.Generic;
using System;

public class DialogueContentGroup
{
    public int dialogueID = 0;      // 剧情对话ID
    public int firstContentIndex = 0;   // 剧情第一句对白在五大对话表中的索引
    public int lastContentIndex = 0;    // 剧情最后一句对白在五大对话表中的索引
    public int curContentIndex = 0; // 剧情当前对白在五大对话表中的索引

    /// <summary>
    /// One-based position within the dialogue; with firstContentIndex 10 and curContentIndex 12
    /// this gives 3.
    /// </summary>
    public int curStep
    {
        get { return curContentIndex - firstContentIndex + 1;  }
    }

    public override string ToString()
    {
        return string.Format("DialogueContentGroup: id = {0}, fistIndex = {1}, lastIndex = {2}, curIndex = {3}",
            dialogueID, firstContentIndex, lastContentIndex, curContentIndex);
    }
}


public static class DialogueLogic
{
    /// <summary>
    /// Sorted by template ID after Init; every index held by a DialogueContentGroup points into
    /// this list.
    /// </summary>
    static List<DialogueTemplateVO> dialogueContentList = new List<DialogueTemplateVO>();
    static bool isInited = false;

    public static DialogueContentGroup curDialogue = null;  // 当前执行的剧情对话
    public static VoidDelegate playEndCallback = null;   // 播放完成后的回调
    /// <summary>
    /// -1 means no pending wave dialogue; SetOpenNewWaveDlg sets it and RemoveCurrentData resets
    /// it.
    /// </summary>
    public static int waveOpenDlg = -1;   // 每一波开始刷怪前需要播放的剧情对话
    public static bool pauseGame = false;

    public static void Init()
    {
        // Without this guard a second call would append every template again and duplicate each
        // dialogue's lines.
        if (isInited)
            return;

        // 将剧情数据插入队
        dialogueContentList.AddRange(DialogueTemplateVODataCenter.instance.array);

        // 按照剧情对话ID升序排序
        dialogueContentList.Sort(DialogueTemplateCompare);

        isInited = true;
    }

    public static void RemoveCurrentData()
    {
        curDialogue = null;
        playEndCallback = null;
        waveOpenDlg = -1;
        pauseGame = false;
    }

    public static int DialogueTemplateCompare(DialogueTemplateVO d1, DialogueTemplateVO d2)
    {
        return d1.ID.CompareTo(d2.ID);
    }

    /// <summary>
    /// 根据剧情对话ID获取相关的剧情对话组数据
    /// </summary>
    public static DialogueContentGroup GetDialogueGroupByID(int dialogueID)
    {
        if (!isInited)
        {
            Init();    // 初始化
        }

        // Zero and negative IDs mean no dialogue, so no search is made.
        if (dialogueID <= 0)
        {
            return null;
        }

        int i;
        // A linear scan in ID order, so the group is the first run of lines with this dialogueID.
        for (i = 0; i < dialogueContentList.Count; ++i)
        {
            DialogueTemplateVO contentVO = dialogueContentList[i];
            if (contentVO.dialogueID == dialogueID)
            {
                DialogueContentGroup dialogueContentGroup = new DialogueContentGroup();
                dialogueContentGroup.dialogueID = contentVO.dialogueID;
                dialogueContentGroup.firstContentIndex = i;
                dialogueContentGroup.curContentIndex = i;

                // Advances past matching lines; if indices 4–6 match and 7 differs, i stops at 7
                // and lastContentIndex becomes 6, and if the list ends first, i equals Count.
                for (++i; i < dialogueContentList.Count; ++i)
                {
                    if (dialogueContentList[i].dialogueID != dialogueID)
                        break;  // 已经到达剧情对话最后一句对白
                }

                dialogueContentGroup.lastContentIndex = i - 1;

                return dialogueContentGroup;
            }
        }

        UnityEngine.Debug.LogFormat("dialogID = {0} is not found", dialogueID);

        return null;
    }

    /// <summary>
    /// 播放剧情
    /// </summary>
    public static bool PlayDialog(int dialogID, bool _pauseGame = false, VoidDelegate endCallback = null)
    {
        if (!isInited)
        {
            Init();    // 初始化
        }

        if (dialogID <= 0)
        {
            return false;
        }

        // A second request while one is playing is rejected rather than queued.
        if (curDialogue != null)
        {
            UnityEngine.Debug.LogErrorFormat("failed to play [{0}], [{1}] is playing", dialogID, curDialogue.dialogueID);
            return false;
        }

        curDialogue = GetDialogueGroupByID(dialogID);
        // A failed lookup leaves curDialogue null, so later PlayDialog calls are not blocked.
        if (curDialogue == null)
        {
            return false;
        }

        playEndCallback = endCallback;

        pauseGame = _pauseGame;

        
        UIPanelManagerGlobal.GetInstance().OpenPanelIndependent("DialoguePanel");

        PlayStart();

        return true;
    }

    public static void FinishDialogImmediatly(bool callback)
    {
        // Resume is called only when the dialogue was started with pause requested.
        if (pauseGame)
        {
            Main.Resume();
        }

        UIPanelManagerGlobal.GetInstance().ClosePanel("DialoguePanel", false);

        PlayEnd(callback);
    }

    public static bool IsPlaying()
    {
        return curDialogue != null;
    }

    public static void PlayStart()
    {
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.DialoguePlayStarted, curDialogue.dialogueID);
    }

    public static void PlayEnd(bool callback=true)
    {
        // Cleared before the callback runs, so the callback can itself start another dialogue
        // through PlayDialog. playEndCallback is not cleared here, only in RemoveCurrentData.
        curDialogue = null;

        if (playEndCallback != null && callback)
        {
            playEndCallback();
        }
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.DialoguePlayFinished, 0);
    }

    public static DialogueTemplateVO GetDialogueTemplateVOByIndex(int index)
    {
        // Any index outside the list, including -1, returns null.
        if (index < 0 || index >= dialogueContentList.Count)
        {
            return null;
        }

        return dialogueContentList[index];
    }

    public static void SetOpenNewWaveDlg(int waveID)
    {
        WaveDialogueTemplateVO waveDlg = WaveDialogueTemplateVODataCenter.GetTemplateVO(waveID, false);
        // Only a positive waveStart overwrites the field; otherwise the previous value stays.
        if (waveDlg != null && waveDlg.waveStart > 0)
        {
            waveOpenDlg = waveDlg.waveStart;
        }
    }
}
