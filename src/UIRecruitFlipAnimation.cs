/*
 * Plays a two-stage card flip by scaling widths. The front shrinks to zero width over PerTime;
 * then OnFlip swaps which object is active and grows the back to full width over afterTime. The
 * two objects are kept in fields between StartAnimation and the delayed OnFlip.
 */
using UnityEngine;

public class UIRecruitFlipAnimation : MonoBehaviour
{
    /// <summary>
    /// The whole flip lasts PerTime + afterTime = 0.55 seconds.
    /// </summary>
    public const float PerTime = 0.15F;
    public const float afterTime = 0.4F;
    private GameObject firstGo;
    private GameObject secondGo;

    /// <summary>
    /// 开始翻牌动画
    /// </summary>
    /// <param name="firstGo">翻牌动画没结束前显示的前置界面（牌背）</param>
    /// <param name="secondGo">翻牌动画后显示的内置界面（牌面）</param>
    public void StartAnimation(GameObject firstGo, GameObject secondGo)
    {
        this.firstGo = firstGo;
        this.secondGo = secondGo;
        //初始化界面显示
        firstGo.SetActive(true);
        secondGo.SetActive(false);
        //内置界面宽度设为0,前置界面正常大小,后续动画从前置末尾过渡到内置开始
        secondGo.transform.localScale = new Vector3(0, 1, 1);
        firstGo.transform.localScale = new Vector3(1, 1, 1);
        //第一动画 前置界面宽度变到0
        TweenScale.Begin(firstGo, PerTime, new Vector3(0, 1, 1));
        //第一动画播完后触发第二动画
        Invoke("OnFlip", PerTime);
    }

    /// <summary>
    /// 第二动画
    /// </summary>
    private void OnFlip()
    {
        //强制切换界面显示
        firstGo.SetActive(false);
        secondGo.SetActive(true);
        // The hidden front is reset to full scale, so it appears at normal size if it is shown
        // again.
        firstGo.transform.localScale = new Vector3(1, 1, 1);
        //内置界面宽度变到正常大小
        TweenScale.Begin(secondGo, afterTime, new Vector3(1, 1, 1));
    }
}
