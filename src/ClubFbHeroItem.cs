/*
 * Renders one grid cell of hero help. SetInfo takes either a ClubHeroHelpInfo or a HeroData from
 * the item's mDataBase and passes it to the matching setter, which shows the portrait or the empty
 * mark. Help entries with both blink labels assigned start an alternating blink, which Update
 * drives. The blink clock is static and shared by every instance, and only the instance stored in
 * timerItem advances it, so all blinking cells fade in step. SetHeroData gives up that ownership
 * when a cell switches to plain hero data.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ClubFbHeroItem : UISuperGridItemCtrl
{
    public HeroPortraitCtrl heroPortrait;
    public GameObject emptyMark;

    public ClubHeroHelpInfo clubHeroHelpInfo;
    public HeroData myHeroData;

    public UILabel blinkGo1;
    public UILabel blinkGo2;
    /// <summary>
    /// blinkAlpha is the fade time in seconds at each end of a label's visible window, and
    /// blinkShow is how long each of the two labels stays up, so one full cycle lasts blinkShow *
    /// 2.
    /// </summary>
    public static float blinkAlpha = 0.5f;
    public static float blinkShow = 2.0f;
    public static float blinkTimer = 0.0f;
    public static ClubFbHeroItem timerItem = null;
    public bool showBlink = false;

    /// <summary>
    /// Every blinking item reads the shared timer, but only timerItem adds deltaTime, so the clock
    /// advances once per frame rather than once per item.
    /// </summary>
    void Update()
    {
        if (showBlink)
        {
            if (timerItem == this)
            {
                blinkTimer = blinkTimer + Time.deltaTime;
            }
            // Wraps the shared timer back into the cycle by subtracting rather than resetting,
            // which keeps the overshoot: with blinkShow 2, a timer of 4.1 becomes 0.1.
            if (blinkTimer > blinkShow * 2)
            {
                blinkTimer = blinkTimer - blinkShow * 2;
            }
            // The first half of the cycle shows blinkGo1 and the second half shows blinkGo2, with
            // the timer shifted back into the range 0 to blinkShow.
            if (blinkTimer < blinkShow)
            {
                blinkGo1.gameObject.SetActive(true);
                blinkGo2.gameObject.SetActive(false);
                ShowLabel(blinkGo1, blinkTimer);
            }
            else
            {
                blinkGo1.gameObject.SetActive(false);
                blinkGo2.gameObject.SetActive(true);
                ShowLabel(blinkGo2, blinkTimer - blinkShow);
            }
        }
    }

    /// <summary>
    /// Produces a trapezoid alpha over one label's window: with blinkAlpha 0.5 and blinkShow 2,
    /// timer 0.25 gives 0.5, timer 1.0 gives 1, and timer 1.75 gives (2 - 1.75) / 0.5 = 0.5.
    /// </summary>
    public void ShowLabel(UILabel label, float timer)
    {
        if (timer < blinkAlpha)
        {
            label.alpha = timer / blinkAlpha;
        }
        else if (timer < blinkShow - blinkAlpha)
        {
            label.alpha = 1.0f;
        }
        else
        {
            timer = blinkShow - timer;
            label.alpha = timer / blinkAlpha;
        }
    }

    public void SetHeroHelpInfo(ClubHeroHelpInfo info)
    {
        clubHeroHelpInfo = info;
        if (clubHeroHelpInfo == null) //如果数据为null 则显示+号表示有空位
        {
            heroPortrait.gameObject.SetActive(false);
            if (emptyMark != null)
            {
                emptyMark.gameObject.SetActive(true);
            }
        }
        else   //如果有则显示
        {
            heroPortrait.SetPortrait((int)info.heroDetailed.heroId, (int)info.heroDetailed.traitLv, MUtils.TruncateString(info.roleName, 11, "..."), info.heroDetailed.fightPower);
            heroPortrait.gameObject.SetActive(true);
            if (emptyMark != null)
            {
                emptyMark.gameObject.SetActive(false);
            }
            // Blinking only starts when both labels are assigned, and the first item to get here
            // claims the shared timer and resets it to zero.
            showBlink = false;
            if (blinkGo1 != null && blinkGo2 != null)
            {
                blinkGo1.gameObject.SetActive(true);
                blinkGo2.gameObject.SetActive(false);
                showBlink = true;
                if (timerItem == null)
                {
                    timerItem = this;
                    blinkTimer = 0.0f;
                }
            }
        }
    }

    public void SetHeroData(HeroData heroData)
    {
        heroPortrait.SetPortrait(heroData.heroTmpl, (int)heroData.heroServerData.traitLv, 0L);
        heroPortrait.gameObject.SetActive(true);
        if (emptyMark != null)
        {
            emptyMark.gameObject.SetActive(false);
        }
        showBlink = false;
        // Releases ownership of the shared clock so the next help item can claim it; Update only
        // runs its code while showBlink is true, so a stale owner would leave the timer frozen for
        // the other cells.
        if (timerItem == this)
        {
            timerItem = null;
        }
        if (blinkGo1 != null && blinkGo2 != null)
        {
            blinkGo1.gameObject.SetActive(false);
            blinkGo2.gameObject.SetActive(false);
        }
    }

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // Both casts use as, so only the branch for the matching type runs; data of any other type
        // changes no visuals but still sets both fields to null.
        clubHeroHelpInfo = data.mDataBase as ClubHeroHelpInfo;
        if (clubHeroHelpInfo != null)
        {
            SetHeroHelpInfo(clubHeroHelpInfo);
        }

        myHeroData = data.mDataBase as HeroData;
        if (myHeroData != null)
        {
            SetHeroData(myHeroData);
        }
    }
}
