/*
 * Drives a character model through a looping pose cycle. A timer counted down in Update alternates
 * between the DaiJi01 idle and the next entry of a chosen loop table. Each entry's value modulo
 * 100 gives the AniType to play, and the value divided by 1000 gives the idle seconds.
 * StartModelPos picks table A or B and arms the first timer from a clip length; PlayNext flips
 * between idle and action; Play starts the clip and sets the next countdown. StopModelPos freezes
 * the countdown, and ShowPos inserts a one-off pose into the cycle.
 */
using UnityEngine;


/// <summary>
/// 角色的摆造型
/// </summary>
public class ModelPose : MonoBehaviour {
    /// <summary>
    /// Creates the AnimationController on first use and caches it in ac, so later reads reuse the
    /// same component.
    /// </summary>
    private AnimationController myAnimationConroller
    {
        get
        {
            if (ac != null)
                return ac;

            ac = gameObject.AddComponent<AnimationController>();

            return ac;
        }
    }


    private AnimationController ac = null;

    private float playTime = 0;

    int curAnimaIndex = 0;  //当前动画数组下标


    bool isIdle = false;

    int[] animationLoopArray = null;


    /// <summary>
    /// 两倍速度 A 默认播放的站姿
    /// </summary>
    private int[] animationLoopArrayA =
              new int[] { 10018
                        , 10004 };

    /// <summary>
    /// 两倍速度 B 默认播放的站姿
    /// </summary>
    private int[] animationLoopArrayB =
        new int[] { 10018
                  , 10004
                  , 10016 };


    bool showPos = true;        //是否播放站位



    void Update() {
        if (!showPos)
            return;

        // Counts down only while positive, so a duration of zero or less from Play halts the cycle
        // until StartModelPos or ShowPos sets a new one.
        if (playTime > 0) {
            playTime -= Time.deltaTime;

            if (playTime <= 0)
                PlayNext();


        }
    }

    /// <summary>
    /// 下一个动作
    /// </summary>
    public void PlayNext() {
        if (null == animationLoopArray)
            return;

        if (isIdle) {//如果目前正在播放idle
            curAnimaIndex++;    //动画数组下标++

            // Wraps to 1, not 0, because entry 0 is only the starting entry. With table A of
            // length 2 the index goes to 1, then 2 wraps to 1, so entry 1 repeats. Table B
            // alternates between entries 1 and 2.
            if (curAnimaIndex >= animationLoopArray.Length)
                curAnimaIndex = 1;   //从循环动作之后开始播放


            int curAnimaID = animationLoopArray[curAnimaIndex];

            AniType aniType = (AniType)(curAnimaID % 100);     //对100取余

            Play(aniType);

            isIdle = false;
        } else {//播放随机
            Play(AniType.DaiJi01);

            isIdle = true;
        }
    }


    void Play(AniType aniID) {
        if (null == myAnimationConroller) {
            Debug.LogError("myAnimationConroller is null");
            return;
        }


        if (aniID == AniType.DaiJi01) {//如果是动画，播放idle时间
            myAnimationConroller.PlayAni(aniID);
 
            // The idle length comes from the current entry, e.g. 10004 gives 10.004 seconds. Right
            // after StartModelPos this is entry 0; later it is the entry last played.
            playTime =  animationLoopArray[curAnimaIndex]/1000f;
        } else {//播放动画到idle，时间到了再播下一个
            // The value returned by PlayAni is used as the number of seconds until PlayNext runs.
            playTime = myAnimationConroller.PlayAni(aniID);
        }
    }



    /// <summary>
    /// 设置模型相应的animation
    /// </summary>
    /// <param name="animationLoop"></param>
    public void StartModelPos(char animationLoop) {
        if (animationLoop == 'A' || animationLoop == 'B') {
            if (animationLoop == 'A')
                animationLoopArray = animationLoopArrayA;
            else if (animationLoop == 'B')
                animationLoopArray = animationLoopArrayB;

            isIdle = false;
            curAnimaIndex = 0;


            int curAnimaID = animationLoopArray[curAnimaIndex] ;

            // E.g. 10018 % 100 = 18, and that AniType's name is used to look up the clip. Nothing
            // is played here; only the timer is armed.
            AniType aniType = (AniType)(curAnimaID % 100);

            AnimationClip curAni = myAnimationConroller.myAnimation.GetClip(aniType.ToString());//获取一般动画状态，或者循环动画

            //置空检测过后设置播放时间，first idle time
            if (curAni != null)
                playTime = curAni.length;
            else{//模型动画状态并不是都加载齐的
                playTime = 0.5f;

                Debug.LogWarning(aniType+" is not found");
            }
            





            isIdle = false;
        }
        // Runs for any argument. With a letter other than A or B, the previous table, index and
        // timer are kept.
        showPos = true;
    }


    /// <summary>
    /// 关闭模型show pos
    /// </summary>
    public void StopModelPos() {
        showPos = false;
    }


    /// <summary>
    /// 播放一次POS
    /// </summary>
    public void ShowPos(AniType anima) {
        if(!showPos || animationLoopArray == null)
        {
            Debug.LogError("Model pose is not started");
            return;
        }
        // Clearing isIdle makes the next PlayNext switch to the idle pose once this pose's time
        // runs out.
        isIdle = false;
        Play(anima);
        
    }
}
