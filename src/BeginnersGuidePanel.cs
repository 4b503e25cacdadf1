/*
 * Shows the current beginner's guide step, either as a dialog or as a pointer, and can hold it
 * back for a delay first. _OnOpen fetches the current template from BeginnersGuideLogic and hands
 * it to SetGuide, which either shows it at once or arms countdown. When countdown runs out, Update
 * shows the step, or first slides in the battle skill bar and waits for OnSkillBarTweenFinished. A
 * background click either ends a skippable guide or calls PlayFocusEffect to draw attention to the
 * pointer. instance points at this panel only while it is open.
 */
using UnityEngine;

public class BeginnersGuidePanel : UIPanelCtrlBase {
    public static BeginnersGuidePanel instance;

    public GuidePointerCtrl guidePointer;
    public GuideFocusEffect focusEffect;
    public GameObject maskBg;

    /// <summary>
    /// Seconds left before curGuideTmpl is shown; zero or less means nothing is pending.
    /// </summary>
    private float countdown;
    private BeginnersGuideTemplateVO curGuideTmpl;

    #region unity
    private void Update() {
        if (countdown > 0) {
            countdown -= Time.deltaTime;

            if (countdown <= 0) {
                // With presentation 1 and wave 100000 the step is not shown yet;
                // OnSkillBarTweenFinished shows it once the skill bar tween ends.
                if (curGuideTmpl.presentation == 1 && Main.waveID == 100000) {
                    LevelManagerBattle.battlePanel.ShowSkillBar(true);
                    LevelManagerBattle.battlePanel.skillBarTweenFinishedNotify = OnSkillBarTweenFinished;
                } else {
                    ShowGuide(curGuideTmpl);
                }
            }
        }
    }
    #endregion

    #region interface
    protected override void _OnOpen(params object[] obj) {
        instance = this;
        focusEffect.Stop();

        SetGuide(BeginnersGuideLogic.GetCurGuideTemplate());
    }

    protected override void _OnClose() {
        instance = null;
        if (guidePointer != null) {
            guidePointer.OnClose();
        }

        // A template whose countdown is still pending is kept, so a later SetGuide with the same
        // template returns early instead of restarting the delay.
        if (countdown <= 0) {
            curGuideTmpl = null;
        }
    }
    #endregion

    #region public method
    public void SetGuide(BeginnersGuideTemplateVO tmpl) {
        if (tmpl == null) {
            Debug.Log("guideTmpl is null");
            return;
        }

        // Passing the same template again is ignored, so repeated calls neither restart the
        // countdown nor show the step twice.
        if (tmpl == curGuideTmpl) {
            return;
        }
        curGuideTmpl = tmpl;

        // Tips are always delayed; with no delay set, 0.001 s still sends display through Update
        // on the next frame. openArgument2 is in milliseconds, e.g. 1500 gives 1.5 s.
        if (tmpl.presentation == (int)EmGuidePresentation.Tip) {
            if (tmpl.openArgument2 > 0) {
                countdown = tmpl.openArgument2 / 1000f;
            } else {
                countdown = 0.001f;
            }

            maskBg.SetActive(false);
            guidePointer.gameObject.SetActive(false);
        } else {
            // Other presentations wait only when a delay is given, and the pointer and mask stay
            // hidden until then.
            if (tmpl.openArgument2 > 0) {
                countdown = tmpl.openArgument2 / 1000f;

                maskBg.SetActive(false);
                guidePointer.gameObject.SetActive(false);
            } else {
                ShowGuide(tmpl);
            }
        }
    }

    private void ShowGuide(BeginnersGuideTemplateVO guideTmpl) {
        if (guideTmpl.presentation == (int)EmGuidePresentation.dialog) {
            guidePointer.gameObject.SetActive(false);

            DialogueLogic.PlayDialog(guideTmpl.tipDialogID, Main.IsInBattle(), null);
        } else {
            guidePointer.gameObject.SetActive(true);
            guidePointer.SetData(guideTmpl);
        }
    }

    public void PlayFocusEffect() {
        // The radius is the distance from the pointer to the farthest corner of the visible UI
        // area, so the circle starts out covering the whole screen. Example: activeHeight 640 on a
        // 1920x1080 screen gives half sizes 320 and about 568.9; a pointer at the centre yields
        // about 652.7, which is passed as 652.7/4096 ≈ 0.159.
        Vector2 pointerPos = new Vector2(guidePointer.transform.localPosition.x, guidePointer.transform.localPosition.y);
        float height = UIRoot.list[0].activeHeight * 0.5f;
        float width = height * Screen.width / Screen.height;

        float radius = 0f;
        float tmpRadius = 0f;
        tmpRadius = (new Vector2(-width - pointerPos.x, height - pointerPos.y)).sqrMagnitude;
        if (radius < tmpRadius) {
            radius = tmpRadius;
        }
        tmpRadius = (new Vector2(-width - pointerPos.x, -height - pointerPos.y)).sqrMagnitude;
        if (radius < tmpRadius) {
            radius = tmpRadius;
        }
        tmpRadius = (new Vector2(width - pointerPos.x, height - pointerPos.y)).sqrMagnitude;
        if (radius < tmpRadius) {
            radius = tmpRadius;
        }
        tmpRadius = (new Vector2(width - pointerPos.x, -height - pointerPos.y)).sqrMagnitude;
        if (radius < tmpRadius) {
            radius = tmpRadius;
        }

        focusEffect.Play(Mathf.Sqrt(radius) / 4096f);
    }
    #endregion

    #region view callback
    public void OnBgClicked() {
        BeginnersGuideTemplateVO tmpl = BeginnersGuideLogic.GetCurGuideTemplate();
        if (tmpl == null) {
            return;
        }

        // Only a guide that is neither forced itself nor part of a forced newbie group can be
        // skipped by tapping the background.
        if (tmpl.isForced != 1 && !BeginnersGuideLogic.curGroup.isNewbieForcedGuide) {
            BeginnersGuideLogic.FinishNoneForcementGuideImmediately();
        } else {
            PlayFocusEffect();
        }
    }

    public void OnSkillBarTweenFinished() {
        if (curGuideTmpl != null) {
            ShowGuide(curGuideTmpl);
        }
        // Cleared so that the notification fires once for each show.
        LevelManagerBattle.battlePanel.skillBarTweenFinishedNotify = null;
    }
    #endregion
}
