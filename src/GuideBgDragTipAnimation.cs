/*
 * Plays a hint that pans the main camera up, then down, then back, between optional start and end
 * dialogues. StartBgDragTip computes the pan distance and plays the start dialogue. That
 * dialogue's callback turns on the input shield and enters the state machine, which Update moves
 * through alternating delay and move states. Returning to none calls OnAnimationFinished, which
 * drops the shield and plays the end dialogue; after that the guide logic receives
 * BgDragTipAnimationFinished. The static isPlaying stays true from the start until that event, or
 * until the object is destroyed.
 */
using UnityEngine;

public class GuideBgDragTipAnimation : MonoBehaviour {
    public float upDragTime;
    public float downDragTime;
    public float backDragTime;
    public float dragDelayTime;
    public int tipStartDialogID;
    public int tipEndDialogID;
    public AnimationCurve moveCurve;
    public GameObject inputShieldGo;

    public static bool isPlaying = false;

    /// <summary>
    /// Inspector switch: setting it starts the hint on the next Update and then clears it.
    /// </summary>
    public bool testBtn;

    private EmMyStatus myStatus;
    private float timer;

    private Transform sceneCamera;
    private float upDragDist;
    private float curDragTime;
    private float curDragDist;

    private Vector3 orgCameraPos;

    #region unity
    private void OnDestroy() {
        isPlaying = false;
    }

    private void Update() {
        if (testBtn) {
            StartBgDragTip();
            testBtn = false;
        }

        switch (myStatus) {
            case EmMyStatus.none:
                break;
            case EmMyStatus.upDragDelay:
                if (DragDelay()) {
                    ChangeStatus(EmMyStatus.upDragging);
                }
                break;
            case EmMyStatus.upDragging:
                if (MoveCamera()) {
                    ChangeStatus(EmMyStatus.downDragDelay);
                }
                break;
            case EmMyStatus.downDragDelay:
                if (DragDelay()) {
                    ChangeStatus(EmMyStatus.downDragging);
                }
                break;
            case EmMyStatus.downDragging:
                if (MoveCamera()) {
                    ChangeStatus(EmMyStatus.backDragDelay);
                }
                break;
            case EmMyStatus.backDragDelay:
                if (DragDelay()) {
                    ChangeStatus(EmMyStatus.backDragging);
                }
                break;
            case EmMyStatus.backDragging:
                if (MoveCamera()) {
                    ChangeStatus(EmMyStatus.finishDelay);
                }
                break;
            case EmMyStatus.finishDelay:
                if (DragDelay()) {
                    ChangeStatus(EmMyStatus.none);
                }
                break;
        }
    }
    #endregion

    #region private method
    /// <summary>
    /// Shares timer with MoveCamera; ChangeStatus resets it to zero on every state change.
    /// </summary>
    private bool DragDelay() {
        timer += Time.deltaTime;
        return timer >= dragDelayTime;
    }

    private bool MoveCamera() {
        timer += Time.deltaTime;
        // moveCurve is sampled at timer/curDragTime, which runs from 0 towards 1, and scales the
        // full distance; the last frame snaps to the exact end, so any deltaTime overshoot is
        // dropped.
        if (timer < curDragTime) {
            Vector3 dest = orgCameraPos;
            dest.y += curDragDist * moveCurve.Evaluate(timer / curDragTime);
            sceneCamera.position = dest;
            return false;
        } else {
            Vector3 dest = orgCameraPos;
            dest.y += curDragDist;
            sceneCamera.position = dest;
            return true;
        }
    }

    private void ChangeStatus(EmMyStatus status) {
        myStatus = status;
        timer = 0f;

        if (status == EmMyStatus.upDragging) {
            // Each move starts from the camera's current position. The distances are +d, -2d and
            // +d, so the camera ends where it began.
            orgCameraPos = sceneCamera.position;
            curDragDist = upDragDist;
            curDragTime = upDragTime;
        } else if (status == EmMyStatus.downDragging) {
            orgCameraPos = sceneCamera.position;
            curDragDist = -upDragDist * 2;
            curDragTime = downDragTime;
        } else if (status == EmMyStatus.backDragging) {
            orgCameraPos = sceneCamera.position;
            curDragDist = upDragDist;
            curDragTime = backDragTime;
        } else if (status == EmMyStatus.none) {
            OnAnimationFinished();
        }
    }
    #endregion

    public void StartBgDragTip() {
        sceneCamera = Camera.main.transform;
        // d is half the design height minus the camera's orthographic size, times √2; e.g.
        // perfectHeight 1280 and size 540 give (640-540)*1.414 ≈ 141.4.
        upDragDist = (ScreenAdaption.perfectHeight * 0.5f - Camera.main.orthographicSize) * Mathf.Sqrt(2);
        isPlaying = true;

        if (tipStartDialogID > 0) {
            DialogueLogic.PlayDialog(tipStartDialogID, false, OnTipStartDialogFinished);
        } else {
            OnTipStartDialogFinished();
        }
    }

    private void OnTipStartDialogFinished() {
        inputShieldGo.SetActive(true);
        ChangeStatus(EmMyStatus.upDragDelay);
    }

    private void OnAnimationFinished() {
        inputShieldGo.SetActive(false);

        if (tipEndDialogID > 0) {
            DialogueLogic.PlayDialog(tipEndDialogID, false, OnTipEndDialogFinished);
        } else {
            OnTipEndDialogFinished();
        }
    }

    private void OnTipEndDialogFinished() {
        FinishBgDragTip();
    }

    private void FinishBgDragTip() {
        isPlaying = false;
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.BgDragTipAnimationFinished, 0);
    }

    private enum EmMyStatus {
        none,

        upDragDelay,
        upDragging,

        downDragDelay,
        downDragging,

        backDragDelay,
        backDragging,

        finishDelay,
    }
}
