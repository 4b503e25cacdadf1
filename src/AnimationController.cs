/*
 * Wraps the Animation component found on this object or its children so that one clip plays at a
 * time, with each clip named after an AniType value. PlayAni and PlayAniInTime both look up the
 * clip by the enum's name. When that clip is missing, RandomSameAniClip picks a substitute from a
 * fixed fallback order, and CopyClipIntoAnimation registers a copy of it under the requested name,
 * so later lookups find it directly. SetAniSpeed applies speed to every state. curAniType records
 * the last type started, for GetCurAniType and ChangeCurAniSpeed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//默认处理一个动作
//一个动作：可以播放 暂停 反向播放 获取状态（播放 暂停）
public class AnimationController : MonoBehaviour
{
    public delegate void AniCallBackHandler(bool isInterupted);

    public delegate void AniFrameCallBackHandler();


    /// <summary>
    /// Cached by the myAnimation property; stays null until the property first finds a component.
    /// </summary>
    Animation ani = null;
    public Animation myAnimation
    {
        get
        {
            // The GetComponentInChildren search runs while the cache is null, so if nothing is
            // found the search repeats on every access.
            if(null == ani)
            {
                ani = this.GetComponentInChildren<Animation>();
            }
            return ani;
        }
    }

    //play specific ani and return playtime for limit by speed
    //default speed is 1.f        if speed is 1.5,then playtime = clip.length / speed
    //if speed is 0.5, clip length = 1.0, playtime is 2.0
    AniType curAniType = AniType.None;
    /// <summary>
    /// Returns the real-time duration clip.length / speed, e.g. a 2.0 s clip at speed 2 returns
    /// 1.0. Returns 0 when there is no Animation component, or when neither the clip nor any
    /// fallback exists.
    /// </summary>
    public float PlayAni(AniType aniID,float speed = 1.0f)
    {
        if(myAnimation == null)
        {
            return 0;
        }
        AnimationClip clip = myAnimation.GetClip(aniID.ToString());
        if(clip != null)
        {
            curAniType = aniID;
            // Speed is set on every state before Play, so the new state already runs at this rate
            // when it starts.
            SetAniSpeed(speed);
            // Stops all states first so that Play starts the clip again from its beginning.
            myAnimation.Stop();
            myAnimation.Play(aniID.ToString());

            return clip.length / speed;
        }
        else
        {
            AnimationClip sameClip = RandomSameAniClip(aniID);
            if(sameClip != null)
            {
                curAniType = aniID;
                // The copy is added under aniID's name, so the next call for this type takes the
                // direct branch above.
                AnimationClip newClip = CopyClipIntoAnimation(sameClip,aniID);
                SetAniSpeed(speed);
                myAnimation.Stop();
                myAnimation.Play(aniID.ToString());
    
                return newClip.length / speed;
            }
        }
        Debug.LogError("animation clip not exist,animation type is:" + aniID.ToString());
        return 0.0f;
    }

    /// <summary>
    /// Plays the clip so that it finishes within playTime, capped at the clip's own length. A 3 s
    /// clip with playTime 1.5 gets speed 2 and returns 1.5; with playTime 5 it is capped to 3 and
    /// plays at speed 1. It never slows a clip below normal speed.
    /// </summary>
    public float PlayAniInTime(AniType aniID , float playTime)
    {
        if(myAnimation == null)
        {
            return 0;
        }
        AnimationClip clip = myAnimation.GetClip(aniID.ToString());
        if(clip != null)
        {
            curAniType = aniID;
            float fPlayTime = (playTime > clip.length ? clip.length : playTime);
            SetAniSpeed(clip.length / fPlayTime);
            myAnimation.Stop();
            myAnimation.Play(aniID.ToString());
            return fPlayTime;
        }
        else
        {
            AnimationClip sameClip = RandomSameAniClip(aniID);
            if(sameClip != null)
            {
                curAniType = aniID;
                AnimationClip newClip = CopyClipIntoAnimation(sameClip,aniID);
                float fPlayTime = (playTime > newClip.length ? newClip.length : playTime);
                SetAniSpeed(newClip.length / fPlayTime);
                myAnimation.Stop();
                myAnimation.Play(aniID.ToString());
                return newClip.length;           //已多播放了 （newClip.length - fPlayTime）
            }
        }

        Debug.LogWarning("animation clip not exist, animation type is:" + aniID.ToString());
        return 0.0f;
    }

    public AniType GetCurAniType()
    {
        return curAniType;
    }

    public bool GetCurAniIsPlaying()
    {
        if(myAnimation == null)
        {
            return false;
        }
        if(myAnimation.isPlaying)
            return true;
        return false;
    }

    /// <summary>
    /// Sets the speed on every state in the Animation, not only on the current clip.
    /// </summary>
    public void SetAniSpeed(float speed)                 //Time.timeScale
    {
        foreach(AnimationState item in myAnimation)
        {
            item.speed = speed;
        }
    }


    /// <summary>
    /// Picks a substitute by substring of the enum name. Types containing GongJi try GongJi01, 02
    /// and 03. Types containing DaiJi try DaiJi01, XiuXianDaiJi01 and ZhanDouDaiJi01. Anything
    /// still unresolved falls back to DaiJi01, then ZhanDouDaiJi01. Returns null only if none of
    /// these clips exist.
    /// </summary>
    AnimationClip RandomSameAniClip(AniType type)
    {
        AnimationClip sameClip = null;
        if(type.ToString().Contains("GongJi"))
        {
            sameClip = myAnimation.GetClip(AniType.GongJi01.ToString());
            if(sameClip == null)
            {
                sameClip = myAnimation.GetClip(AniType.GongJi02.ToString());
            }
            if(sameClip == null)
            {
                sameClip = myAnimation.GetClip(AniType.GongJi03.ToString());
            }
        }
        if(type.ToString().Contains("DaiJi"))
        {
            sameClip = myAnimation.GetClip(AniType.DaiJi01.ToString());
            if(sameClip == null)
            {
                sameClip = myAnimation.GetClip(AniType.XiuXianDaiJi01.ToString());
            }
            if(sameClip == null)
            {
                sameClip = myAnimation.GetClip(AniType.ZhanDouDaiJi01.ToString());
            }
        }
        if(sameClip == null)
        {
            sameClip = myAnimation.GetClip(AniType.DaiJi01.ToString());
        }
        if(sameClip == null)
        {
            sameClip = myAnimation.GetClip(AniType.ZhanDouDaiJi01.ToString());
        }
        return sameClip;
    }
    AnimationClip CopyClipIntoAnimation(AnimationClip clip,AniType type)
    {
        // Registers a new instance of the clip under the type's name via AddClip.
        AnimationClip newClip = (AnimationClip)Instantiate(clip);
        myAnimation.AddClip(newClip,type.ToString());
        return newClip;
    }

    /// <summary>
    /// Names of states that ChangeCurAniSpeed set to zero or below; entries are added on each such
    /// call and never removed here.
    /// </summary>
    List<string> stopList = new List<string>();
    /// <summary>
    /// A speed of 0 or less freezes the current clip's state and records its name. A speed of 1 or
    /// more is applied to every recorded name, so the current clip is affected only if it was
    /// recorded earlier.
    /// </summary>
    public void ChangeCurAniSpeed (int speed) {

        if(myAnimation == null)
        {
            return ;
        }
        if(speed >= 1)
        {
            for(int i = 0; i < stopList.Count; i++)
            {
                myAnimation[stopList[i]].speed = speed;
            }
        }
        if(speed <= 0)
        {
            string s = curAniType.ToString();
            if(myAnimation.GetClip(s) != null)
            {
                stopList.Add(curAniType.ToString());
                myAnimation[curAniType.ToString()].speed = speed;
            }
        }
    }
}
