/*
 * Reveals reward items one at a time: Play collects the AwardCtrl components under this object,
 * hides them and starts the state machine. For each item Update waits activeStartDelayTime,
 * activates it and moves the single shared appear effect onto it, holds for activeTime, then stops
 * the effect after activeEndDelayTime and advances. After the last item the callback runs once and
 * the state returns to None.
 */
using UnityEngine;
/// <summary>
/// ui奖励流动动画
/// </summary>
public class FbJieSuanWinAwardGridAnimation : MonoBehaviour
{
    public AwardCtrl[] splashEffectObjectArray;
    public UIParticleEffect appearEffect;
    public float activeStartDelayTime = 0.1f;
    public float activeTime = 0.2f;
    public float activeEndDelayTime = 0.2f;

    int awardCtrlCount = -1;
    int curAwardCtrlIndex;

    AnimationPlayEndDelegate callBackDel;
    EmMyStatus myStatus;
    float timer;
    float deltaTime { get { return Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime; } }

    void Update()
    {
        // awardCtrlCount starts at -1 so nothing runs before Play; if Play finds no items the
        // count is 0 and the callback never runs.
        if (curAwardCtrlIndex >= awardCtrlCount)
        {
            return;
        }

        switch (myStatus)
        {
            case EmMyStatus.None:
                break;
            case EmMyStatus.activeStartDelay:
                timer += deltaTime;
                if (timer > activeStartDelayTime)
                {
                    ChangeStatus(EmMyStatus.active);
                }
                break;
            case EmMyStatus.active:
                timer += deltaTime;
                // Runs on every frame of the active phase, so the effect's Play and reparenting
                // repeat until activeTime passes.
                splashEffectObjectArray[curAwardCtrlIndex].gameObject.SetActive(true);
                PlayAppearEffect(true, splashEffectObjectArray[curAwardCtrlIndex]);

                if (timer > activeTime)
                {
                    ChangeStatus(EmMyStatus.activeEndDelay);
                }
                break;
            case EmMyStatus.activeEndDelay:
                timer += deltaTime;
                if (timer > activeEndDelayTime)
                {
                    PlayAppearEffect(false);
                    curAwardCtrlIndex++;

                    if (curAwardCtrlIndex < awardCtrlCount)
                    {
                        ChangeStatus(EmMyStatus.activeStartDelay);
                    }
                    else
                    {
                        if (callBackDel != null)
                        {
                            callBackDel();
                        }
                        ChangeStatus(EmMyStatus.None);
                    }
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
        // GetComponentsInChildren without includeInactive finds only active children, so items
        // must be active when Play is called; they are hidden right after.
        splashEffectObjectArray = GetComponentsInChildren<AwardCtrl>();
        awardCtrlCount = splashEffectObjectArray.Length;
        curAwardCtrlIndex = 0;

        for (int i = 0; i < awardCtrlCount; i++)
        {
            splashEffectObjectArray[i].gameObject.SetActive(false);
        }

        ChangeStatus(EmMyStatus.activeStartDelay);
    }

    void PlayAppearEffect(bool isPlay, AwardCtrl ctrl = null)
    {
        if (isPlay && ctrl != null)
        {
            this.appearEffect.Play();
            // Reparenting moves the one effect instance under the current item so it sits centered
            // on it.
            appearEffect.transform.parent = ctrl.transform;
            appearEffect.transform.localPosition = Vector3.zero;
        }
        else
        {
            this.appearEffect.Stop(false);
        }
    }

    private enum EmMyStatus
    {
        None,
        activeStartDelay,
        active,
        activeEndDelay
    }
}
