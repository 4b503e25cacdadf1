/*
 * Moves moveObject from a start point toward a target over duration seconds. Position, scale and
 * visibility are each driven by their own AnimationCurve, evaluated on elapsed time divided by
 * duration. Play() captures the start position once and aims at target. The three-argument Play
 * takes explicit points and an end callback. When time runs out, this object is deactivated and
 * the stored callback fires.
 */
using UnityEngine;

public class MoveToTargetAnimation : MonoBehaviour
{
    public Transform moveObject;
    public Transform target;
    public float duration = 1f;
    public AnimationCurve posCurve;
    public AnimationCurve scaleCurve;
    public AnimationCurve activeCurve;

    public bool hideFinished;

    private float myTime;
    private Vector3 moveVector;
    private bool isPlay = false;
    private Vector3 orgPos;
    private bool isInited = false;

    private VoidDelegate playEndCallBack;

    public bool IsPlaying
    {
        get { return isPlay; }
    }
    private void Update()
    {
        if (isPlay)
        {
            // Unscaled time capped at 0.04 s per frame, so Time.timeScale is ignored and a 0.1 s
            // hitch advances the move by only 0.04 s.
            float unscaleTime = Time.unscaledDeltaTime > 0.04f ? 0.04f : Time.unscaledDeltaTime;
            myTime += unscaleTime;
            // t can pass 1 on the last frame, e.g. myTime 1.02 with duration 1 gives t 1.02.
            float t = (myTime / duration);

            moveObject.position = orgPos + (moveVector * posCurve.Evaluate(t));

            moveObject.localScale = Vector3.one * scaleCurve.Evaluate(t);

            moveObject.gameObject.SetActive(activeCurve.Evaluate(t) > 0.5f);

            // Deactivating this object also stops Update. The callback is whichever one the last
            // three-argument Play stored.
            if (myTime >= duration)
            {
                gameObject.SetActive(false);
                isPlay = false;
                if (playEndCallBack != null)
                    playEndCallBack();
            }
        }

        if (testBtn)
        {
            Play();
            testBtn = false;
        }

    }

    public void Play()
    {
        // The start point is taken from moveObject only on the first call, so replays restart from
        // that point even if the object has moved since.
        if (!isInited)
        {
            orgPos = moveObject.position;
            isInited = true;
        }

        gameObject.SetActive(true);
        isPlay = true;
        myTime = 0;

        moveVector = target.position - orgPos;

        moveObject.position = orgPos;
    }

    /// <summary>
    /// Unlike Play(), this overload does not activate gameObject, so it must already be active for
    /// Update to advance the move.
    /// </summary>
    public void Play(Vector3 startPos, Vector3 endPos, VoidDelegate playEndCB)
    {
        orgPos = startPos;

        isPlay = true;
        myTime = 0;

        moveVector = endPos - orgPos;

        moveObject.position = orgPos;

        playEndCallBack = playEndCB;
    }

    public bool testBtn = false;
}
