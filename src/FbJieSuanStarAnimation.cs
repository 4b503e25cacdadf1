/*
 * Animates earned stars: Play resets every star to gray, then Update steps a per-star state
 * machine that waits, shows the yellow star at startScale and shrinks it linearly to endScale,
 * fires that star's splash particle, waits again and moves to the next star. After the last star
 * the end callback runs once and the state returns to None. Each step adds a frame time capped at
 * 0.04 seconds, so a long frame stall slows the sequence instead of skipping a step.
 */
using UnityEngine;
/// <summary>
/// ui星级动画
/// </summary>
public class FbJieSuanStarAnimation : MonoBehaviour
{
    public GameObject[] yellowStarArray;
    public GameObject[] grayStarArray;
    public ParticleSystem[] splashEffectArray;
    public float scaleStartDelayTime = 0.1f;
    public float scaleTime = 0.2f;
    public float scaleEndDelayTime = 0.2f;

    public float startScale = 10;
    public float endScale = 1;

    /// <summary>
    /// Starting at -1 keeps Update idle until Play sets a real count, because curStarIndex is
    /// already 0.
    /// </summary>
    int starCount = -1;
    int curStarIndex;

    AnimationPlayEndDelegate callBackDel;
    EmMyStatus myStatus;
    float timer;
    float deltaTime { get { return Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime; } }

    void OnEnable()
    {
        for (int i = 0; i < splashEffectArray.Length; i++)
        {
            splashEffectArray[i].gameObject.SetActive(false);
        }
    }

    void Update()
    {
        // Also stops updates once every star has played; when stars is 0 or less Update returns at
        // once and the callback never runs.
        if (curStarIndex >= starCount)
        {
            return;
        }

        switch (myStatus)
        {
            case EmMyStatus.None:
                break;
            case EmMyStatus.ScaleSartDelay:
                timer += deltaTime;
                if (timer > scaleStartDelayTime)
                {
                    yellowStarArray[curStarIndex].SetActive(true);
                    yellowStarArray[curStarIndex].transform.localScale = new Vector3(startScale, startScale, startScale);
                    ChangeStatus(EmMyStatus.Scale);
                }
                break;
            case EmMyStatus.Scale:
                timer += deltaTime;
                float scaleRatio = 1;
                if (timer < scaleTime)
                    scaleRatio = timer / scaleTime;

                // Example: startScale 10, endScale 1, scaleTime 0.2 and timer 0.1 give ratio 0.5
                // and scale 5.5; once timer reaches scaleTime the ratio stays 1.
                float curScale = startScale + (endScale - startScale) * scaleRatio;
                yellowStarArray[curStarIndex].transform.localScale = new Vector3(curScale, curScale, curScale);

                if (timer > scaleTime)
                {
                    splashEffectArray[curStarIndex].gameObject.SetActive(true);
                    splashEffectArray[curStarIndex].Play();
                    ChangeStatus(EmMyStatus.ScaleEndDelay);
                }
                break;
            case EmMyStatus.ScaleEndDelay:
                timer += deltaTime;
                if (timer > scaleEndDelayTime)
                {
                    curStarIndex++;

                    if (curStarIndex < starCount)
                    {
                        ChangeStatus(EmMyStatus.ScaleSartDelay);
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

    public void Play(int stars, AnimationPlayEndDelegate del)
    {
        callBackDel = del;
        for (int i = 0; i < yellowStarArray.Length; i++)
        {
            yellowStarArray[i].SetActive(false);
            // grayStarArray must be at least as long as yellowStarArray, and stars must not exceed
            // the star or splash arrays, or Update indexes past their ends.
            grayStarArray[i].SetActive(true);
        }

        starCount = stars;
        curStarIndex = 0;

        ChangeStatus(EmMyStatus.ScaleSartDelay);
    }

    private enum EmMyStatus
    {
        None,
        ScaleSartDelay,
        Scale,
        ScaleEndDelay
    }
}
