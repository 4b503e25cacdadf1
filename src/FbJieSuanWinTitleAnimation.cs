/*
 * Slides a title along one axis: Play starts a linear move from startposition to endposition over
 * positionTime, on the Y axis for UpDown and the X axis otherwise, holds for positionEndDelayTime,
 * then runs the callback once and returns to None. Both result panels start their next step
 * through that callback.
 */
using UnityEngine;
/// <summary>
/// ui标题动画（移动）
/// </summary>
public class FbJieSuanWinTitleAnimation : MonoBehaviour
{
    public EmDirection direction;
    public float positionTime = 0.2f;
    public float positionEndDelayTime = 0.1f;

    public float startposition = 180;
    public float endposition = 0;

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
            case EmMyStatus.Position:
                timer += deltaTime;
                float positionRatio = 1;
                if (timer < positionTime)
                    positionRatio = timer / positionTime;

                // Example: with the defaults 180 and 0 and positionTime 0.2, a timer of 0.05
                // places the title at 135.
                float curPosition = startposition + (endposition - startposition) * positionRatio;

                if (direction == EmDirection.UpDown)
                {
                    // The other axis and Z are forced to 0, so any offset the title had on those
                    // axes is discarded.
                    this.transform.localPosition = new Vector3(0, curPosition, 0);
                }
                else
                {
                    this.transform.localPosition = new Vector3(curPosition, 0, 0);
                }

                if (timer > positionTime)
                {
                    ChangeStatus(EmMyStatus.PositionEndDelay);
                }
                break;
            case EmMyStatus.PositionEndDelay:
                timer += deltaTime;
                if (timer > positionEndDelayTime)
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

    public void Play(AnimationPlayEndDelegate del)
    {
        callBackDel = del;
        ChangeStatus(EmMyStatus.Position);
    }

    private enum EmMyStatus
    {
        None,
        Position,
        PositionEndDelay
    }
}
