/*
 * Pops a button in: Play shows or hides this object, zeroes its scale and starts a linear scale
 * from startScale to endScale over scaleTime, then waits scaleEndDelayTime before the optional
 * callback and the return to None.
 */
using UnityEngine;
/// <summary>
/// ui按钮动画（缩放）
/// </summary>
public class FbJieSuanWinBtnAnimation : MonoBehaviour
{
    public float scaleTime = 0.2f;
    public float scaleEndDelayTime = 0.2f;

    public float startScale = 0.1f;
    public float endScale = 1;

    AnimationPlayEndDelegate callBackDel;
    EmMyStatus myStatus;
    float timer;
    float deltaTime { get { return Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime; } }

    void Update()
    {
        switch (myStatus)
        {
            case EmMyStatus.None:
                break;
            case EmMyStatus.Scale:
                timer += deltaTime;
                float scaleRatio = 1;
                if (timer < scaleTime)
                    scaleRatio = timer / scaleTime;

                // Example: startScale 0.1, endScale 1, scaleTime 0.2 and timer 0.1 give 0.55; the
                // ratio stays 1 once timer reaches scaleTime.
                float curScale = startScale + (endScale - startScale) * scaleRatio;
                this.transform.localScale = new Vector3(curScale, curScale, curScale);

                if (timer > scaleTime)
                {
                    ChangeStatus(EmMyStatus.ScaleEndDelay);
                }
                break;
            case EmMyStatus.ScaleEndDelay:
                timer += deltaTime;
                if (timer > scaleEndDelayTime)
                {
                    if (callBackDel != null)
                    {
                        callBackDel();
                    }
                    ChangeStatus(EmMyStatus.None);
                }
                break;
        }
    }

    void ChangeStatus(EmMyStatus newStatus)
    {
        timer = 0;
        myStatus = newStatus;
    }

    public void Play(bool isshow, AnimationPlayEndDelegate del = null)
    {
        callBackDel = del;
        // With isshow false the object is deactivated, so Update does not run and the callback is
        // not reached while it stays inactive.
        this.gameObject.SetActive(isshow);
        this.transform.localScale = Vector3.zero;

        ChangeStatus(EmMyStatus.Scale);
    }

    private void OnClick()
    {

    }

    private enum EmMyStatus
    {
        None,
        Scale,
        ScaleEndDelay
    }
}
