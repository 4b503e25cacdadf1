/*
 * Drives the tutorial guide system. Step templates are sorted by group and step, then cut into
 * GuideGroup ranges of contiguous indices in one shared list, and groups with IDs below 8000 form
 * the ordered forced newbie sequence. Saved progress (a group ID plus a 1-based step) arrives
 * through OnGuideDataReceived. Game events arrive through ProcessEvent, which opens the next
 * forced group or a function guide (8000 + function ID), advances steps when finish events match,
 * and shows or pauses the guide panel around dialogues, level-up panels, camera moves and
 * new-function tips. Progress of forced groups is sent to the server whenever a step advances, and
 * ProcessEvent ignores events until Init has run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GuideGroup
{
    /// <summary>
    /// 组ID
    /// </summary>
    public int groupID;

    /// <summary>
    /// 中组ID
    /// </summary>
    public int groupIndex;

    /// <summary>
    /// Index of the group's first step in allGuideStepList; lastStepIndex below is the inclusive
    /// index of its last step.
    /// </summary>
    public int firstStepIndex;

    public int lastStepIndex;

    /// <summary>
    /// 中断点
    /// </summary>
    public int keyStep;

    /// <summary>
    /// 功能ID
    /// </summary>
    public int functionID;

    /// <summary>
    /// 当前播放步骤
    /// </summary>
    public int curStepIndex;

    public bool isNewbieForcedGuide;

    /// <summary>
    /// 1-based position inside the group, e.g. firstStepIndex 10 and curStepIndex 12 give curStep
    /// 3; indices 10..14 give stepCount 5, and isFinished turns true once curStepIndex reaches 15.
    /// </summary>
    public int curStep { get { return curStepIndex - firstStepIndex + 1; } }
    public int stepCount { get { return lastStepIndex - firstStepIndex + 1; } }
    public bool isFinished { get { return curStepIndex > lastStepIndex; } }

    public override string ToString()
    {
        return string.Format("GuideGroup: groupID = {0}, groupIndex = {1}, curStep = {2}, first = {3}, last = {4}, cur = {5}", 
            groupID, groupIndex, curStep, firstStepIndex, lastStepIndex, curStepIndex);}
}
/// <summary>
/// 新手引导
/// </summary>
public static class BeginnersGuideLogic
{
    public const bool ENABLE_LOG = false;
    public const string LOG_PREFIX = "[BeginnersGuide]";
    
    public const int MAX_GUIDE_WAVE_ID = 505;
    /// <summary>
    /// Wave ID used by EnterNewbeWave to start the newbie battle.
    /// </summary>
    public const int NEWBE_WAVE_ID = 100000;

    public enum EmRestrictModule { LoseVip }

    /// <summary>
    /// Group currently playing; null when no guide is active, and SetCurGroup(GuideGroup) refuses
    /// to replace it while it is set.
    /// </summary>
    public static GuideGroup curGroup;

    /// <summary>
    /// While set, this group's steps take precedence over curGroup when reading and advancing
    /// steps, and TryOpenGuide opens nothing.
    /// </summary>
    public static GuideGroup interruptRecoveryGroup;

    public static bool isFirstPurpleHeroGuideEnable = false;

    /// <summary>
    /// UI anchor points keyed by ID; guide pointers look their targets up here.
    /// </summary>
    static Dictionary<int, GuideMountPointCtrl> mountPointDict = new Dictionary<int, GuideMountPointCtrl>();

    /// <summary>
    /// The first registration of an ID wins and duplicates are ignored. A pointer waiting for this
    /// ID is notified only if the guide panel exists, but it is cleared either way.
    /// </summary>
    public static void RegisterMountPoint(int id, GuideMountPointCtrl ctrl)
    {
        if (!mountPointDict.ContainsKey(id))
        {
            mountPointDict.Add(id, ctrl);
            
            if (waitingPointerCtrl != null && waitingPointerCtrl.mountPointID == id)
            {
                if (BeginnersGuidePanel.instance != null)
                {
                    waitingPointerCtrl.OnTargetMountPointRegistered();
                }
                waitingPointerCtrl = null;
            }      
        }
    }

    public static void UnregisterMountPoint(int id)
    {
        if (mountPointDict.ContainsKey(id))
        {
            mountPointDict.Remove(id);
        }
        else
        {
            Debug.LogWarning("MountPoint id = " + id + "is not registered");
        }
    }

    public static GuideMountPointCtrl GetMountPoint(int id)
    {
        if (mountPointDict.ContainsKey(id))
        {
            return mountPointDict[id];
        }

        return null;
    }

    /// <summary>
    /// 强制引导的id
    /// </summary>
    public static GC_Load_Newguide_Msg guideData = null;

    public static List<BeginnersGuideTemplateVO> allGuideStepList = new List<BeginnersGuideTemplateVO>();
    public static Dictionary<int, GuideGroup> guideGroupDict = new Dictionary<int, GuideGroup>();
    public static List<GuideGroup> forcedGuideGroupList = new List<GuideGroup>();

    public static bool isForcedGuideJustFinish = false;

    private static bool isInited = false;
    private static bool isPaused = false;
    private static bool isMovingCamera = false;

    private static float latestAccountTime = 0;
    private static GC_War_End_Msg preAccountResult = null;

    private static GC_Load_Newguide_Msg preGuideData = null;
    private static long preRoleKey = 0;

    private static int _meleeHeroPos = -1;
    /// <summary>
    /// Cached on first success: reads finishArgument2 of the second step of group 8503 and
    /// subtracts 20000. If that group is missing the value stays -1 and the lookup is retried on
    /// the next read.
    /// </summary>
    public static int firstFoolMeleeGuideMeleePos
    {
        get
        {
            if(_meleeHeroPos > -1)
            {
                return _meleeHeroPos;
            }
            GuideGroup group = null;
            if (guideGroupDict.TryGetValue(8503, out group))
            {
                BeginnersGuideTemplateVO tmpl = GetGuideTemplateVOByIndex(group.firstStepIndex + 1);
                _meleeHeroPos = tmpl.finishArgument2 - 20000;//近战英雄位置ftp（20001）策划表配置得1
            }
            return _meleeHeroPos;
        }
    }
    //分解出来的新手引导队列
    public static Queue<NewFunctionTemplateVO> openedNewFunctionQueue = new Queue<NewFunctionTemplateVO>();


    /// <summary>
    /// Pointer whose target mount point was not registered yet; RegisterMountPoint resolves it when
    /// that ID arrives.
    /// </summary>
    public static GuidePointerCtrl waitingPointerCtrl = null;

    /// <summary>
    /// Runs once: isInited blocks repeats, so the template list is never added twice.
    /// </summary>
    public static void Init() {
        if (isInited)
            return;

        allGuideStepList.AddRange(BeginnersGuideTemplateVODataCenter.instance.array);
        // Sorting by group then step makes each group's steps contiguous and ordered. Because IDs
        // ascend, all forced groups (below 8000) come first, so a forced group's groupIndex equals
        // its position in forcedGuideGroupList, which TryOpenGuide relies on.
        allGuideStepList.Sort(GuideTemplateCompare);

        int curGroupIndex = 0;
        for (int i = 0; i < allGuideStepList.Count; i++) {
            BeginnersGuideTemplateVO tmpl = allGuideStepList[i];
                
            GuideGroup guideGroup = new GuideGroup();

            guideGroup = new GuideGroup();

            guideGroup.groupID = tmpl.groupID;
            guideGroup.groupIndex = curGroupIndex++;
            guideGroup.firstStepIndex = i;
            guideGroup.curStepIndex = i;
            guideGroup.isNewbieForcedGuide = guideGroup.groupID < 8000;
            guideGroup.functionID = tmpl.functionID;

            // Scans ahead to the first step of another group, then steps back one so i is this
            // group's last index, e.g. group IDs [1,1,1,2] from i=0 stop at 3 and go back to 2;
            // the outer i++ then lands on the next group's first step.
            i++;
            for (;i<allGuideStepList.Count;i++) {
                if (allGuideStepList[i].groupID != guideGroup.groupID) {
                    break;
                }
            }
            i--;

            guideGroup.lastStepIndex = i;

            guideGroupDict.Add(guideGroup.groupID, guideGroup);

            if (guideGroup.isNewbieForcedGuide)
                forcedGuideGroupList.Add(guideGroup);
        }

        isInited = true;
    }

    /// <summary>
    /// Orders ascending by groupID and then by stepID; 0 only when both are equal.
    /// </summary>
    public static int GuideTemplateCompare(BeginnersGuideTemplateVO d1, BeginnersGuideTemplateVO d2) {
        if (d1.groupID > d2.groupID) {
            return 1;
        }
        else if (d1.groupID == d2.groupID) {
            if (d1.stepID > d2.stepID) {
                return 1;
            }
            else if (d1.stepID == d2.stepID) {
                return 0;
            }
            return -1;
        }
        else {
            return -1;
        }
    }

    /// <summary>
    /// Resets all runtime guide state before applying the new progress, so a relogin starts with no
    /// playing group, no pause and no queued tips.
    /// </summary>
    public static void OnGuideDataReceived(GC_Load_Newguide_Msg msg) {
        curGroup = null;
        interruptRecoveryGroup = null;
        isPaused = false;
        isMovingCamera = false;
        isFirstPurpleHeroGuideEnable = false;
        openedNewFunctionQueue.Clear();

        guideData = msg;
        isForcedGuideJustFinish = false;

        if (!isInited)
            Init();

        // Saved group IDs below 600 mean the newbie wave is unfinished; the step is reset to 0 so
        // TryOpenGuide starts from the first forced group.
        if (!IsNewbeWaveFinished()) {
            guideData.step = 0;
        }
        else {
            GuideGroup group;
            if (guideGroupDict.TryGetValue(guideData.step, out group)) {
                // Last forced group with a saved step past its final step means the forced guide
                // is complete and there is nothing to resume.
                if (group.groupIndex == forcedGuideGroupList.Count - 1 && guideData.detailedStep >= group.stepCount + 1) //强制引导已经完成
                    return;

                // A saved detailed step of 0 is treated as the first step so the index below stays
                // inside the group.
                if (guideData.detailedStep == 0)
                    guideData.detailedStep = 1;

                // Converts the 1-based saved step into a list index, e.g. firstStepIndex 20 and
                // detailedStep 3 give index 22.
                BeginnersGuideTemplateVO tmpl = allGuideStepList[group.firstStepIndex + guideData.detailedStep - 1];

                //被打断且当前不是断点，回复断点之后的引导
                if (tmpl.stopGuideID > 0 && tmpl.goOnID > 0)
                {
                    GuideGroup brokenGroup = guideGroupDict[tmpl.goOnID / 100];
                    brokenGroup.curStepIndex = brokenGroup.firstStepIndex + tmpl.goOnID % 100 - 1;
                    curGroup = brokenGroup;

                    interruptRecoveryGroup = guideGroupDict[tmpl.stopGuideID];
                    interruptRecoveryGroup.curStepIndex = interruptRecoveryGroup.firstStepIndex;
                }
            }
        }
    }

    public static void SetCurGuideStatusOnSvr(int groupID, int stepID) {

    }

    /// <summary>
    /// Needs a non-null curGroup; non-forced groups are never saved. guideData is updated locally
    /// as well, so TryOpenGuide later sees the same progress that was sent.
    /// </summary>
    public static void SaveCurGuideSatusToSvr() {
        if (!curGroup.isNewbieForcedGuide)
            return;
        guideData.step = curGroup.groupID;
        guideData.detailedStep = curGroup.curStep;

        NewguideCGMessage.CG_Sync_Newguide(curGroup.groupID, guideData.detailedStep, true);

        TDDebug.LogNewGuide("发送 GroupId=" + curGroup.groupID+" Step="+guideData.detailedStep, DebugLevel.Info);
    }

    /// <summary>
    /// Order matters: new-function handling first, then a guide may open (and is already shown,
    /// hence the early return). Next, the current step is shown again if this is its open event or
    /// may be finished, and finally event-specific show or pause actions run.
    /// </summary>
    public static void ProcessEvent(EmGuideEvent e, int arg = 0) {

        if (!isInited)
            return;

        if (e == EmGuideEvent.NewFunctionOpened) {
            TryOpenNewFunction(e, arg);
        }

        if (curGroup == null) {
            TryOpenGuide(e, arg);
            if (curGroup != null)// 刚打开引导
                return;
        }

        BeginnersGuideTemplateVO tmpl = GetCurGuideTemplate();
        if (tmpl != null ) {
            if (tmpl.openEvent == (int)e && tmpl.openArgument == arg) {
                ShowGuide();
            }
            else {
                TryFinishGuideStep(e, arg);
            }
        }

        switch (e) {
            case EmGuideEvent.EnterCity:
                ShowOpenNewFunctionTip();
                ShowGuide();
                break;
            case EmGuideEvent.NewFunctionOpenTipFinished:
                ShowGuide();
                break;
            case EmGuideEvent.DialoguePlayStarted:
                PauseGuide();
                break;
            case EmGuideEvent.DialoguePlayFinished:
                ShowGuide();
                break;
            case EmGuideEvent.LevelUpNotePanelOpened:
                PauseGuide();
                PauseOpenNewFunctionTip();
                break;
            case EmGuideEvent.LevelUpNotePanelClosed:
                ShowOpenNewFunctionTip();
                ShowGuide();
                break;
            case EmGuideEvent.LoadingFinish:
				ShowOpenNewFunctionTip ();
                ShowGuide();
                break;
            case EmGuideEvent.CameraAutoMoveFinished:
                isMovingCamera = false;
                ShowOpenNewFunctionTip();
                ShowGuide();
                break;
            case EmGuideEvent.BgDragTipAnimationFinished:
                ShowGuide();
                break;
        }
    }

    /// <summary>
    /// Expects a non-empty queue, since Queue.Dequeue throws InvalidOperationException when empty.
    /// When the last tip is done the guide is resumed through ProcessEvent and the tip panel
    /// closes; otherwise the next tip is shown.
    /// </summary>
    public static void OnNewFunctionTipFinished() {
        openedNewFunctionQueue.Dequeue();
        if (openedNewFunctionQueue.Count == 0) {
            ProcessEvent(EmGuideEvent.NewFunctionOpenTipFinished, 0);
            Debug.Log("All open function tip finished!!!");
            UIPanelManagerMainCity.GetInstance().ClosePanel("OpenNewFunctionPanel", false);
        }
        else
            ShowOpenNewFunctionTip();
    }

    /// <summary>
    /// Function 41 is skipped once the hero fragment guide flag is stored, and 44 enables the first
    /// purple hero guide. Prompted functions are queued for the tip panel; others unlock their
    /// building directly while the main city UI exists.
    /// </summary>
    public static void TryOpenNewFunction(EmGuideEvent e, int arg) {
        int functionID = arg;

        if (functionID == 41 && IsHeroFragmentGuidePlayed())
            return;

        if (functionID == 44)
            isFirstPurpleHeroGuideEnable = true;

        NewFunctionTemplateVO tmpl = NewFunctionTemplateVODataCenter.GetTemplateVO(functionID, false);
        if (tmpl == null) {
            if (arg < 500)//ILRuntimeWrapper未处理的报错日志 >= 500
                Debug.LogErrorFormat("NewFunctionTemplateVO id = {0} is not found", functionID);
            return;
        }

        if (tmpl.isPrompt == (int)EmNewFunctionOpenPrompt.Yes) {
            openedNewFunctionQueue.Enqueue(tmpl);
            ShowOpenNewFunctionTip();
        } else {
            if (MainCityUIPanel.instance != null)
            {
                SceneUIPanel.instance.UnlockBuilding(functionID);
            }
        }
    }

    /// <summary>
    /// Does nothing while a recovery group or current group is set. The next forced index defaults
    /// to the list count (none left) when the saved group is unknown; step 0 picks the first forced
    /// group, otherwise the one after the saved group, e.g. groupIndex 2 gives index 3.
    /// </summary>
    public static void TryOpenGuide(EmGuideEvent e, int arg) {
        if (interruptRecoveryGroup != null)
            return;

        if (curGroup != null)
            return;

        GuideGroup group = null;

        int nextForcedGuideIndex = forcedGuideGroupList.Count;

        if (guideData.step == 0)
        {
            nextForcedGuideIndex = 0;
        }
        else
        {
            guideGroupDict.TryGetValue(guideData.step, out group);
            if (group != null)
            {
                nextForcedGuideIndex = group.groupIndex + 1;
            }

            group = null;
        }

        if (nextForcedGuideIndex < forcedGuideGroupList.Count) {
            group = forcedGuideGroupList[nextForcedGuideIndex];
            BeginnersGuideTemplateVO tmpl = allGuideStepList[group.firstStepIndex];

            // The forced group opens only when its first step's open event and argument both match
            // this event.
            if (CouldOpenGuide(tmpl, e, arg)) {
                group.curStepIndex = group.firstStepIndex;
                SetCurGroup(group);
                ShowGuide();
            }
        }

        // Function guides use group ID 8000 plus the function ID, e.g. function 24 opens group
        // 8024, but 24 is skipped once the betting activity has ended.
        if (curGroup == null && e == EmGuideEvent.NewFunctionOpened) {
            if (arg == 24 && BettingLogic.IsAcivityEnd())
            {
                return;
            }
            int guideID = 8000 + arg;

            if (guideGroupDict.TryGetValue(guideID, out group)) {
                group.curStepIndex = group.firstStepIndex;
                SetCurGroup(group);
                ShowGuide();
            }
        }
    }

    /// <summary>
    /// A step advances when both finish event and argument match, or on any DragFinished.
    /// </summary>
    public static void TryFinishGuideStep(EmGuideEvent e, int arg) {
        if (curGroup == null)
            return;

        bool success = false;

        BeginnersGuideTemplateVO tmpl = GetCurGuideTemplate();

        if ((tmpl.finishEvent == (int)e && tmpl.finishArgument == arg) || e == EmGuideEvent.DragFinished) {
            // Recovery group steps advance without saving, since only curGroup's status is stored.
            if (interruptRecoveryGroup != null) {
                interruptRecoveryGroup.curStepIndex++;
                success = true;
            }
            else {
                // DragFinished advances the main group two steps, saving after each.
                if (e == EmGuideEvent.DragFinished) {
                    curGroup.curStepIndex++;
                    SaveCurGuideSatusToSvr();
                }
                curGroup.curStepIndex++;
                SaveCurGuideSatusToSvr();
                success = true;
            }
        }

        if (!success)
            return;

        // When the recovery group completes it is cleared and curGroup is saved and shown again.
        // Otherwise the next step is shown at once only if it opens on a button click; for other
        // steps the panel closes until their open event arrives.
        if (interruptRecoveryGroup != null) {
            if (interruptRecoveryGroup.isFinished) {
                interruptRecoveryGroup = null;
                SaveCurGuideSatusToSvr();
                ShowGuide();
            }
            else {
                tmpl = GetCurGuideTemplate();
                if (tmpl.openEvent == (int)EmGuideEvent.UiButtonClicked) {
                    ShowGuide();
                }
                else {
                    UIPanelManagerGlobal.GetInstance().ClosePanel("BeginnersGuidePanel", false);
                }
            }
            return;
        }

        if (!curGroup.isFinished) {

            tmpl = GetCurGuideTemplate();
            if (tmpl.openEvent == (int)EmGuideEvent.UiButtonClicked) {
                ShowGuide();
            }
            else {
                UIPanelManagerGlobal.GetInstance().ClosePanel("BeginnersGuidePanel", false);
            }
        }
        else {
            if (curGroup.groupID == 8045)
                isFirstPurpleHeroGuideEnable = false;

            //第一场引导结束，其他引导不强制
            if (curGroup.isNewbieForcedGuide && curGroup.groupIndex + 1 >= forcedGuideGroupList.Count) {
                curGroup.curStepIndex++;
                SaveCurGuideSatusToSvr();

                OnAllNewbeGuideFinished();
            }

            curGroup = null;

            // Passing the finished group's ID lets a forced group whose first step opens on
            // FinishGuide with that ID start immediately.
            TryOpenGuide(EmGuideEvent.FinishGuide, guideData.step);

            if (curGroup == null) {
                UIPanelManagerGlobal.GetInstance().ClosePanel("BeginnersGuidePanel", false);
            }
        }
    }

    /// <summary>
    /// Tips show only in the city and when no camera move, level-up panel, sweep result panel or
    /// PvP transition is active. If the function's building is off-screen the camera moves first,
    /// and CameraAutoMoveFinished calls this again; opening the tip panel pauses the guide.
    /// </summary>
    public static void ShowOpenNewFunctionTip() {
        if (openedNewFunctionQueue.Count == 0)
            return;

        if (!Main.IsInCity())
            return;

        if (isMovingCamera)
            return;

        if (LevelUpNotePanel.isOpened)
            return;

        if (FbSaoDangResultpanel.isOpened)
            return;

        if (FbWaveDetailUIpanel.isGoingToPvpInPve)
            return;

        NewFunctionTemplateVO tmpl = GetCurNewFunctionTip();

        if(MoveCamera(tmpl.ID)) {
            isMovingCamera = true;
            return;
        }

        UIPanelManagerMainCity.GetInstance().OpenPanel("OpenNewFunctionPanel");
        PauseGuide();
    }

    /// <summary>
    /// Returns quietly while any blocking UI is active; ProcessEvent calls it again on the matching
    /// finished or closed events. Queued new-function tips in the city take priority over the
    /// guide.
    /// </summary>
    public static void ShowGuide() {
        BeginnersGuideTemplateVO tmpl = GetCurGuideTemplate();
        if (tmpl == null)
            return;

        if (tmpl.presentation == (int)EmGuidePresentation.Empty) {
            UIPanelManagerGlobal.GetInstance().ClosePanel("BeginnersGuidePanel", false);
            return;
        }

        if (DialogueLogic.IsPlaying()) {
            return;
        }

        if (LevelUpNotePanel.isOpened) {
            return;
        }

        if (FbSaoDangResultpanel.isOpened)
        {
            return;
        }

        if (GuideBgDragTipAnimation.isPlaying)
            return;

        if (FbWaveDetailUIpanel.isGoingToPvpInPve)
            return;

		if (UIOrnamentPickChoosePlayerPanel.isGoingToPvp)
			return;

        if (isMovingCamera)
            return;

        if (openedNewFunctionQueue.Count > 0 && Main.IsInCity())
            return;

        // A paused guide is reopened as is, skipping the camera check below.
        if (isPaused) {
            isPaused = false;
            UIPanelManagerGlobal.GetInstance().OpenPanelIndependent("BeginnersGuidePanel");
            return;
        }

        // Only the first step of a function guide may move the camera to its building; the panel
        // opens after CameraAutoMoveFinished.
        if (curGroup.functionID > 0 && curGroup.curStep == 1 && MoveCamera(curGroup.functionID)) {
            isMovingCamera = true;
            return;
        }

        UIPanelManagerGlobal.GetInstance().OpenPanelIndependent("BeginnersGuidePanel");
    }

    /// <summary>
    /// Pauses only when the guide panel is open; isPaused makes the next ShowGuide reopen it
    /// directly.
    /// </summary>
    public static void PauseGuide() {
        if (curGroup != null && BeginnersGuidePanel.instance != null) {
            UIPanelManagerGlobal.GetInstance().ClosePanel("BeginnersGuidePanel",false);
            isPaused = true;
        }
    }

    public static void PauseOpenNewFunctionTip() {
        if (OpenNewFunctionPanel.instance != null) {
            UIPanelManagerMainCity.GetInstance().ClosePanel("OpenNewFunctionPanel", false);
        }
    }

    /// <summary>
    /// Linear search from startIndex for the first step of groupID. It builds a fresh GuideGroup
    /// outside guideGroupDict with groupIndex and functionID left at 0, and returns null when the
    /// group is absent.
    /// </summary>
    public static GuideGroup GetGuideGroup(int startIndex, int groupID) {
        GuideGroup group = null;
        for (; startIndex < allGuideStepList.Count; startIndex++) {
            BeginnersGuideTemplateVO tmpl = allGuideStepList[startIndex];
            if (tmpl.groupID == groupID) {
                group = new GuideGroup();
                group.groupID = groupID;
                group.firstStepIndex = startIndex;
                group.curStepIndex = startIndex;
                startIndex ++;
                for (; startIndex < allGuideStepList.Count; startIndex++) {
                    if (allGuideStepList[startIndex].groupID != groupID) {
                        break;
                    }
                }
                group.lastStepIndex = startIndex - 1;
                break;
            }
        }

        return group;
    }

    /// <summary>
    /// Refuses to replace a playing group and logs it; on success the new group's progress is
    /// saved.
    /// </summary>
    public static void SetCurGroup(GuideGroup group) {
        if (curGroup != null) {
            Debug.LogError(curGroup.ToString() + "is playing");
            return;
        }

        curGroup = group;

        SaveCurGuideSatusToSvr();
    }

    /// <summary>
    /// Unlike the overload above, this replaces curGroup unconditionally.
    /// </summary>
    public static void SetCurGroup(int startIndex, int groupID) {
        curGroup = GetGuideGroup(startIndex, groupID);

        SaveCurGuideSatusToSvr();
        Debug.Log("OpenDialogue: " + curGroup.ToString());
    }

    /// <summary>
    /// args[0] must be a boxed int, or the cast throws InvalidCastException; only the first
    /// argument is compared.
    /// </summary>
    public static bool CouldOpenGuide(BeginnersGuideTemplateVO tmpl, EmGuideEvent e, params object[] args) {
        if (tmpl.openEvent == (int)e && tmpl.openArgument == (int)args[0])
            return true;

        return false;
    }

    /// <summary>
    /// Returns null for any index outside the sorted step list.
    /// </summary>
    public static BeginnersGuideTemplateVO GetGuideTemplateVOByIndex(int index) {
        if (index < 0 || index >= allGuideStepList.Count)
            return null;

        return allGuideStepList[index];
    }

    /// <summary>
    /// The recovery group, when set, overrides curGroup as the source of the current step.
    /// </summary>
    public static BeginnersGuideTemplateVO GetCurGuideTemplate() {
        if (interruptRecoveryGroup != null)
            return GetGuideTemplateVOByIndex(interruptRecoveryGroup.curStepIndex);

        if (curGroup == null)
            return null;

        return GetGuideTemplateVOByIndex(curGroup.curStepIndex);
    }

    public static BeginnersGuideTemplateVO GetNextGuideTemplate() {
        if (interruptRecoveryGroup != null)
            return GetGuideTemplateVOByIndex(interruptRecoveryGroup.curStepIndex + 1);

        if (curGroup == null)
            return null;

        return GetGuideTemplateVOByIndex(curGroup.curStepIndex + 1);
    }

    public static NewFunctionTemplateVO GetCurNewFunctionTip() {
        if (openedNewFunctionQueue.Count > 0)
            return openedNewFunctionQueue.Peek();

        return null;
    }

    public static bool HasNewFunctionTipToShow() {
        return openedNewFunctionQueue.Count > 0;
    }

    /// <summary>
    /// The recovery group advances first and stays active while still inside its range. When it
    /// runs past its end it is cleared, and the subtraction cancels the addition below, so curGroup
    /// keeps its step and only its status is saved. Always returns true.
    /// </summary>
    public static bool NextGuide(int stepCount) {
        if (interruptRecoveryGroup != null) {
            interruptRecoveryGroup.curStepIndex += stepCount;

            if (interruptRecoveryGroup.curStepIndex <= interruptRecoveryGroup.lastStepIndex)
                return true;

            interruptRecoveryGroup = null;

            curGroup.curStepIndex -= stepCount;
        }

        curGroup.curStepIndex += stepCount;

        SaveCurGuideSatusToSvr();

        return true;
    }

    public static bool FinishGuideStep(int stepCount) {
        return NextGuide(stepCount);
    }

    /// <summary>
    /// Only non-forced guides are dropped here, without saving progress.
    /// </summary>
    public static void FinishNoneForcementGuideImmediately() {
        if (curGroup == null)
            return;

        if (!curGroup.isNewbieForcedGuide) {
            curGroup = null;
            UIPanelManagerGlobal.GetInstance().ClosePanel("BeginnersGuidePanel", false);
        }
        else {
            //强制引导不能跳过
        }
    }

    public static bool IsEmptyGuideStep() {
        BeginnersGuideTemplateVO tmpl = GetCurGuideTemplate();
        if (tmpl == null)
            return false;

        return tmpl.presentation == (int)EmGuidePresentation.Empty;
    }

    public static bool IsPlaying() {
        return (curGroup != null);
    }

    /// <summary>
    /// True once the current group has moved past its first step.
    /// </summary>
    public static bool HasPlayed() {
        if (curGroup == null)
            return false;
        if (curGroup.curStep > 1)
            return true;
        return false;
    }

    /// <summary>
    /// True for no saved group or an unknown group ID. Past a group's last step it is finished only
    /// if that is the last forced group; inside a group it is finished unless that step carries
    /// stop and resume IDs.
    /// </summary>
    public static bool IsFinished() {
        if (guideData.step <= 0)
            return true;
        else {
            GuideGroup group;
            if (!guideGroupDict.TryGetValue(guideData.step, out group))
                return true;
            if (guideData.detailedStep >= group.stepCount + 1)
                return group.groupIndex == forcedGuideGroupList.Count - 1;
            else {
                BeginnersGuideTemplateVO tmpl = GetGuideTemplateVOByIndex(group.firstStepIndex + guideData.detailedStep - 1);
                return tmpl.stopGuideID == 0 && tmpl.goOnID == 0;
            }
        }
    }

    /// <summary>
    /// Any saved group ID of 600 or more counts as the newbie wave being finished.
    /// </summary>
    public static bool IsNewbeWaveFinished() {
        return guideData.step >= 600;
    }

    public static bool IsHeroFragmentGuidePlayed() {
        return PlayerPrefs.GetInt("isHeroFragmentGuidePlayed", 0) == 1;
    }

    /// <summary>
    /// Reverses the 8000 + function ID scheme, e.g. group 8024 gives 24; group 8000 itself and
    /// forced groups give 0.
    /// </summary>
    public static int GetCurNoneForcementGuideFunctionID() {
        if (curGroup == null) {
            return 0;
        }
        else if(curGroup.groupID > 8000) {
            return curGroup.groupID - 8000;
        }
        return 0;
    }

    public static void SetFragmentGuidePlayed() {
        PlayerPrefs.SetInt("isHeroFragmentGuidePlayed", 1);
        PlayerPrefs.Save();
    }


    #region For Unity Test
    /// <summary>
    /// Jumps to a 1-based step of a group, e.g. step 1 is its first step, clearing curGroup first
    /// so SetCurGroup cannot refuse.
    /// </summary>
    public static void TestOpenAGuide(int groupID, int step) {
        GuideGroup group;
        if (guideGroupDict.TryGetValue(groupID, out group)) {
            group.curStepIndex = group.firstStepIndex + step - 1;
            curGroup = null;
            SetCurGroup(group);
            ShowGuide();
        }
        else {
            Debug.LogErrorFormat("Group id = {0} is not found ", groupID);
        }
    }
    #endregion

    /// <summary>
    /// The building's scale and position define a rect whose y is its top edge. A negative z from
    /// IsInCameraView starts an auto-move by the negated offset, and true tells callers to set
    /// isMovingCamera and wait for CameraAutoMoveFinished.
    /// </summary>
    public static bool MoveCamera(int functionID) {
        if (functionID <= 0)
            return false;

        IrregularObject buildingObject = LevelInfo.instance.GetBuildingByFunctionID(functionID);
        if (buildingObject == null) {
            return false;
        }

        if (buildingObject.buildingObject == null) {
            return false;
        }

        Vector3 objSize = buildingObject.buildingObject.transform.localScale;
        Vector3 center = buildingObject.buildingObject.transform.position;
        Rect zone = new Rect(center.x - objSize.x * 0.5f, center.y + objSize.y * 0.5f, objSize.x, objSize.y);

        UIScreenBackgroundDrag bgDrag = UIScreenBackgroundDrag.instance;
        Vector3 posOffet = bgDrag.IsInCameraView(zone);
        if (posOffet.z < 0) {
            bgDrag.AutoMove(new Vector2(-posOffet.x, -posOffet.y));
            return true;
        }
        return false;
    }

    /// <summary>
    /// Builds the war-start message locally and hands it straight to the client-side handler.
    /// </summary>
    public static void EnterNewbeWave() {
        GC_War_Start_Msg msg = new GC_War_Start_Msg();
        msg.feedback = 1000;
        msg.secrId = 0;
        msg.waveId = NEWBE_WAVE_ID;
        WarGCHandler.GC_War_Start(msg);
    }
    /// <summary>
    /// Builds a locally made win result with 3 stars and three reward entries, and queues dialogue
    /// 101 for the next wave.
    /// </summary>
    public static GC_War_End_Msg GetNewbeWaveRewards() {
        GC_War_End_Msg msg = new GC_War_End_Msg();
        msg.feedback = 1000;
        msg.star = 3;
        msg.win = 1;
        RewardsInfo info = new RewardsInfo();
        RewardData data = null;
        data = new RewardData();
        data.rewardKind = 4;
        data.rewardId = 0;
        data.rewardCount = 5;
        info.rewardDataList.Add(data);
        data = new RewardData();
        data.rewardKind = 1;
        data.rewardId = 0;
        data.rewardCount = 50;
        info.rewardDataList.Add(data);
        data = new RewardData();
        data.rewardKind = 8;
        data.rewardId = 2;
        data.rewardCount = 5;
        info.rewardDataList.Add(data);
        msg.RewardsList.Add(info);

        DialogueLogic.SetOpenNewWaveDlg(101);

        return msg;
    }

    /// <summary>
    /// Runs once per device: the stored flag stops it from firing NewFunctionOpened 502 again.
    /// </summary>
    public static void BattleFailed(int n = 0) {
        if (PlayerPrefs.GetInt("HasBattleFailed", -1) != 1) {
            ProcessEvent(EmGuideEvent.NewFunctionOpened, 502);
            PlayerPrefs.SetInt("HasBattleFailed", 1);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Returns nothing. It logs an error when two battle results arrive within one second, then
    /// records this result and time for the next check.
    /// </summary>
    public static void IsRedundantBattleAccount(GC_War_End_Msg msg) {
        if (Time.realtimeSinceStartup - latestAccountTime < 1f) {
            if (preAccountResult != null) {
                Debug.LogErrorFormat("1秒内连续收到2次结算({0})，上次为:win={1}, waveID={2}; 本次为win={3}, waveID={4}", 
                    Time.realtimeSinceStartup - latestAccountTime, preAccountResult.win, preAccountResult.waveId, msg.win, msg.waveId);
            }
            else {
                Debug.LogErrorFormat("1秒内连续收到2次结算({0})，上次为:win=??, waveID=??; 本次为win={1}, waveID={2}",
                    Time.realtimeSinceStartup - latestAccountTime, msg.win, msg.waveId);
            }
        }

        latestAccountTime = Time.realtimeSinceStartup;
        preAccountResult = msg;
    }

    /// <summary>
    /// Logs an error when the same role logs in again and finds its guide step reset to 0, then
    /// remembers this role and message for the next login.
    /// </summary>
    public static void IsGuideResetToBeginOnRelogin() {
        long roleKey = RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
        if(preRoleKey != 0 && roleKey == preRoleKey && guideData.step == 0) {
            Debug.LogErrorFormat("重新登录引导被重置，上次为: group={0}, step={1}; 本次为：group = {2}, step={3}",
                preGuideData.step, preGuideData.detailedStep, guideData.step, guideData.detailedStep);
        }

        preRoleKey = roleKey;
        preGuideData = guideData;
    }

    /// <summary>
    /// The flag stays set until OnGuideDataReceived clears it.
    /// </summary>
    public static void OnAllNewbeGuideFinished() {
        isForcedGuideJustFinish = true;
        Debug.Log("OnAllNewbeGuideFinished");
    }
}
