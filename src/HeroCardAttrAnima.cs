/*
 * Plays a one-shot animation that drives a transform's uniform scale and a UIPanel's alpha from
 * two curves over animationTime seconds, forward or reversed. Play resets the timer, and Update
 * advances it until the end, where the object is hidden or left active as Play requested.
 */
using UnityEngine;

/// <summary>
/// 缩放动画类+渐入渐出
/// </summary>
public class HeroCardAttrAnima : MonoBehaviour
{
    /// <summary>
    /// 动画时长
    /// </summary>
    public float animationTime;
    /// <summary>
    /// 缩放曲线
    /// </summary>
    public AnimationCurve scaleCurve;
    /// <summary>
    /// 渐入渐出曲线
    /// </summary>
    public AnimationCurve alphaCurve;

    public UIPanel panel;

    public Transform trans;

    private float timer = 0f;

    private bool isPlaying = false;

    private bool isRevert = false;

    private bool hideGameObjectOnFinished = false;

    void Update()
    {
        if (!isPlaying)
        {
            return;
        }
        // Each frame adds at most 0.04 seconds, so a long frame slows the animation instead of
        // skipping through it.
        if (Time.deltaTime < 0.04f)
        {
            timer += Time.deltaTime;
        }
        else
        {
            timer += 0.04f;
        }
        float time = 1f;
        if (timer < animationTime)
        {
            time = timer / animationTime;
        }
        else
        {
            // The last frame still evaluates the curves at the end point (time 1, or 0 when
            // reversed) before stopping.
            isPlaying = false;
            this.gameObject.SetActive(!hideGameObjectOnFinished);
        }
        if (isRevert)
        {
            time = 1f - time;
        }

        float scale = scaleCurve.Evaluate(time);
        trans.localScale = new Vector3(scale, scale, scale);

        panel.alpha = alphaCurve.Evaluate(time);
    }

    /// <summary>
    /// 进行动画
    /// </summary>
    /// <param name="revert">是否反向播放</param>
    public void Play(bool revert,bool _hideGameObjectOnFinished)
    {
        isRevert = revert;
        isPlaying = true;
        timer = 0f;
        hideGameObjectOnFinished = _hideGameObjectOnFinished;
    }
}
