/*
 * Slides reward icons in one by one from startposition to slots centered around zero, optionally
 * running each icon's number effect before the next starts. Play records the count and the award
 * flag, parks every icon hidden at startposition and, in award mode, reads each label's text as
 * its target number. Update then moves through the position phase, the number phase in award mode,
 * and a short delay per icon; after the last icon the end callback runs once and the state returns
 * to None.
 */
using UnityEngine;
/// <summary>
/// ui奖励创建动画
/// </summary>
public class FbJieSuanWinAwardArrayAnimation : MonoBehaviour
{

    public GameObject[] moveObjArray;
    public NumberEffect[] numberEffect;
    public float positionTime = 0.2f;
    public float playNumberTime = 0.5f;
    public float positionEndDelayTime = 0.1f;
    public float startposition = -550;
    public float duration = 350;
    public float itemDisTance = 175;
    public float modifyDis = 120;

    int awardCount = -1;
    int curAwardIndex;
    float distanceModify = 0;
    AnimationPlayEndDelegate callBackDel;
    EmMyStatus myStatus;
    bool isAwardCtrl = false;
    float timer;
    float deltaTime { get { return Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime; } }
    /// <summary>
    /// Setting check in the inspector replays the sequence in award mode for awardCountCheck icons
    /// without resetting positions or numbers.
    /// </summary>
    public  bool check = false;
    public int awardCountCheck = 0;
    void Update()
    {
        if (check)
        {
            check = false;
            curAwardIndex = 0;
            awardCount = awardCountCheck;
            isAwardCtrl = true;
            ChangeStatus(EmMyStatus.position);
        }
        switch (myStatus)
        {
            case EmMyStatus.None:
                break;

            case EmMyStatus.position:
                timer += deltaTime;
                float positionRatio = 1;
                if (timer < positionTime)
                    positionRatio = timer / positionTime;

                // Slots are itemDisTance apart and centered on zero: with awardCount 3 and
                // itemDisTance 175 the targets are -175, 0 and 175; with 2 they are -87.5 and
                // 87.5.
                float endPosition = -(awardCount - 1) * itemDisTance / 2 + itemDisTance * curAwardIndex;
                float curPosition = startposition + (endPosition - startposition) * positionRatio;

                moveObjArray[curAwardIndex].transform.localPosition = new Vector3(curPosition, -5, 0);
                moveObjArray[curAwardIndex].gameObject.SetActive(true);

                if (timer > positionTime)
                {
                    if (isAwardCtrl)
                    {
                        ChangeStatus(EmMyStatus.beginPlayNumber);
                    }
                    else
                    {
                        ChangeStatus(EmMyStatus.positionEndDelay);
                    }
                }
                break;
            case EmMyStatus.beginPlayNumber:
                // Copies the target parsed in Play into numValue, which Play had set to -1, and
                // moves on after a single frame.
                numberEffect[curAwardIndex].numValue = numberEffect[curAwardIndex].myValue;

                ChangeStatus(EmMyStatus.PlayNumber);
                break;
            case EmMyStatus.PlayNumber:
                timer += deltaTime;
                if (timer > playNumberTime)
                {
                    ChangeStatus(EmMyStatus.positionEndDelay);
                }
                break;
            case EmMyStatus.positionEndDelay:
                timer += deltaTime;
                if (timer > positionEndDelayTime)
                {
                    curAwardIndex++;

                    // awardCount must not exceed the lengths of moveObjArray or numberEffect; a
                    // count of 0 or less still positions icon 0 once before the callback runs.
                    if (curAwardIndex < awardCount)
                    {
                        ChangeStatus(EmMyStatus.position);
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

    public void Play(AnimationPlayEndDelegate del, int num, bool isAward = false)
    {
        callBackDel = del;
        awardCount = num;
        isAwardCtrl = isAward;
        curAwardIndex = 0;
        distanceModify = (3 - awardCount) * modifyDis;
        for (int i = 0; i < moveObjArray.Length; i++)
        {
            moveObjArray[i].transform.localPosition = new Vector3(startposition, -5, 0);
            moveObjArray[i].gameObject.SetActive(false);
            if (isAward)
            {
                numberEffect[i].numValue = -1;
                // float.Parse throws if a label holds text that is not a number, so labels must be
                // filled before Play is called in award mode.
                numberEffect[i].myValue = float.Parse(numberEffect[i].GetComponent<UILabel>().text);
            }
        }
        ChangeStatus(EmMyStatus.position);
    }

    private enum EmMyStatus
    {
        None,
        position,
        beginPlayNumber,
        PlayNumber,
        positionEndDelay
    }
}
