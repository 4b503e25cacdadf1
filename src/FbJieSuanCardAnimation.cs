/*
 * Reveals reward cards one after another after a battle. Play gathers every OrnamentPickResultCard
 * under this object, hides them all, and starts a timed state machine. Update moves that machine
 * through a start delay, an active phase that shows the current card with the appear effect
 * attached, and an end delay, then moves on to the next card. After the last card the end-of-play
 * delegate is called once and the machine goes idle.
 */
using UnityEngine;
 
public class FbJieSuanCardAnimation : MonoBehaviour
{
    //表现数据
    public OrnamentPickResultCard[] splashEffectObjectArray;
    /// <summary>
    /// A single effect instance is re-parented onto each card in turn, so only one card has the
    /// effect at a time.
    /// </summary>
    public UIParticleEffect appearEffect;
    public float activeStartDelayTime = 0.1f;
    public float activeTime = 0.2f;
    public float activeEndDelayTime = 0.2f;

    private AnimationPlayEndDelegate callBackDel;

    //逻辑数据
    private enum EmMyStatus {
            None,
            activeStartDelay,
            active,
            activeEndDelay
        };
    EmMyStatus myStatus = EmMyStatus.None;
    /// <summary>
    /// Starts at -1, so Update stays idle until Play sets the real count.
    /// </summary>
    int awardCtrlCount = -1;
    float timer = 0.0f;
    int curAwardCtrlIndex = 0;

    /// <summary>
    /// Frame time is capped at 0.04 s, so a long frame cannot skip phases. For example, a 0.5 s
    /// hitch advances the timer by only 0.04 s.
    /// </summary>
    float deltaTime
    {
        get
        {
            return (Time.deltaTime <= 0.04f ? Time.deltaTime : 0.04f);
        }
    }

    void Update()
    {
        // Once every card is shown, or with no cards at all, Update does nothing; with no cards
        // Play runs the callback itself.
        if (curAwardCtrlIndex >= awardCtrlCount)
        {
            return;
        }

        switch(myStatus)
        {
            case EmMyStatus.None:
                break;
            case EmMyStatus.activeStartDelay:
                {
                    timer += deltaTime;
                    // The comparison is strict, so each phase lasts at least one frame past its
                    // configured time. With the defaults, each card takes just over 0.1 + 0.2 +
                    // 0.2 = 0.5 s.
                    if (timer > activeStartDelayTime)
                    {
                        ChangeStatus(EmMyStatus.active);
                    }
                }
                break;
            case EmMyStatus.active:
                {
                    timer += deltaTime;
                    // For every frame of the active phase, the card is activated and the effect is
                    // played and moved onto it again.
                    splashEffectObjectArray[curAwardCtrlIndex].gameObject.SetActive(true);
                    PlayAppearEffect(true, splashEffectObjectArray[curAwardCtrlIndex]);
                    if (timer > activeTime)
                    {
                        ChangeStatus(EmMyStatus.activeEndDelay);
                    }
                }
                break;
            case EmMyStatus.activeEndDelay:
                {
                    timer += deltaTime;
                    if (timer > activeEndDelayTime)
                    {
                        // Before the index moves on, the effect is stopped, so the next card's
                        // active phase starts it fresh on that card.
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
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Each phase change resets the timer, so each delay is measured from the moment its phase
    /// began.
    /// </summary>
    void ChangeStatus(EmMyStatus newStatus)
    {
        timer = 0.0f;
        myStatus = newStatus;
    }

    public void Play(AnimationPlayEndDelegate del)
    {
        callBackDel = del;
        // GetComponentsInChildren without includeInactive finds only cards that are active, so the
        // cards must be active when Play is called. Calling it again also resets the index for a
        // new run.
        splashEffectObjectArray = this.GetComponentsInChildren<OrnamentPickResultCard>();
        awardCtrlCount = splashEffectObjectArray.Length;
        curAwardCtrlIndex = 0;
        for (int i = 0; i < awardCtrlCount; i++)
        {
            splashEffectObjectArray[i].gameObject.SetActive(false);
        }
        // With no cards, the callback runs at once, because Update will never reach the end of the
        // sequence.
        if (awardCtrlCount == 0)
        {
            ChangeStatus(EmMyStatus.None);
            if (callBackDel != null)
            {
                callBackDel();
            }
            return;
        }
        ChangeStatus(EmMyStatus.activeStartDelay);
    }

    /// <summary>
    /// Without a card, or with isPlay false, this only stops the effect. When a card is given, the
    /// effect is placed at the card's local origin.
    /// </summary>
    void PlayAppearEffect(bool isPlay, OrnamentPickResultCard ctrl = null)
    {
        if (isPlay && ctrl != null)
        {
            appearEffect.Play();
            appearEffect.transform.parent = ctrl.transform;
            appearEffect.transform.localPosition = Vector3.zero;
        }
        else
        {
            appearEffect.Stop(false);
        }
        return;
    }
}
