/*
 * Drives one combined activity red dot from five independent `RedPointManager` events. `eventDic`
 * keeps one flag per event key, named from `RedPointType`. Each handler updates only its own flag
 * and then shows the dot if any flag is true. Sign-in and strength events carry a boxed int, shown
 * when it is above 0. Growth fund, share and invite events carry a `List<RedPointInfo>`, shown
 * when the list is non-empty. Awake fills the flags and registers the five handlers; OnDestroy
 * removes the same five.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 活动红点
/// </summary>
public class UIRedPointActivity : MonoBehaviour
{
    public GameObject redPointImage;

    /// <summary>
    /// Keyed by `RedPointType` names. Every key a handler writes must be seeded in Awake so the
    /// any-true loops see it.
    /// </summary>
    private Dictionary<string,bool> eventDic;

    private void Awake()
    {
        eventDic = new Dictionary<string, bool>();
        // Every flag starts false, so the dot stays in its current state until the first event for
        // some key arrives.
        eventDic.Add(RedPointManager.RedPointType.SignInCanSign.ToString(), false);
        eventDic.Add(RedPointManager.RedPointType.GrowthFundCanAward.ToString(), false);
        eventDic.Add(RedPointManager.RedPointType.CanStrengthRaise.ToString(), false);
        eventDic.Add(RedPointManager.RedPointType.ShareRedPont.ToString(), false);
        eventDic.Add(RedPointManager.RedPointType.InviteActive.ToString(), false);

        // Each key's handler is a named method, so OnDestroy can pass the same method group to
        // `UnRegisterEvent`.
        RedPointManager.GetInstance().eventDispatcher.RegisterEvent(RedPointManager.RedPointType.SignInCanSign.ToString(), HandleSignInCanSign);
        RedPointManager.GetInstance().eventDispatcher.RegisterEvent(RedPointManager.RedPointType.GrowthFundCanAward.ToString(), HandleGrowthFundCanAward);
        RedPointManager.GetInstance().eventDispatcher.RegisterEvent(RedPointManager.RedPointType.CanStrengthRaise.ToString(), HandleCanStrengthRaise);
        RedPointManager.GetInstance().eventDispatcher.RegisterEvent(RedPointManager.RedPointType.ShareRedPont.ToString(), HandleShareRedpoint);
        RedPointManager.GetInstance().eventDispatcher.RegisterEvent(RedPointManager.RedPointType.InviteActive.ToString(), HandleInviteActive);

    }

    private void OnDestroy()
    {
        RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(RedPointManager.RedPointType.SignInCanSign.ToString(), HandleSignInCanSign);
        RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(RedPointManager.RedPointType.GrowthFundCanAward.ToString(), HandleGrowthFundCanAward);
        RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(RedPointManager.RedPointType.CanStrengthRaise.ToString(), HandleCanStrengthRaise);
        RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(RedPointManager.RedPointType.ShareRedPont.ToString(), HandleShareRedpoint);
        RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(RedPointManager.RedPointType.InviteActive.ToString(), HandleInviteActive);
    }

    //签到红点处理
    private void HandleSignInCanSign(params object[] paras)
    {
        string eventKey = RedPointManager.RedPointType.SignInCanSign.ToString();
        // An empty event clears only this key's flag. The dot stays visible if another activity is
        // still flagged; the `SetActive(false)` above is overridden by the loop's result.
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            eventDic[eventKey] = false;
            foreach (bool v in eventDic.Values)
            {
                if (v)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
            return;
        }

        // The cast throws if the argument is not a boxed int. A value of 0 or below clears the
        // flag.
        int conditionValue = (int)paras[0];
        if (conditionValue > 0)
        {
            eventDic[eventKey] = true;
        }
        else
        {
            eventDic[eventKey] = false;
        }
        // Combines the flags with OR. For example, sign-in sends 0 while growth fund is still
        // true, so the dot stays shown. When every flag is false, the dot is hidden.
        foreach (bool v in eventDic.Values)
        {
            if (v)
            {
                redPointImage.SetActive(true);
                return;
            }
        }
        redPointImage.SetActive(false);
    }

    //月卡红点刷新回调
    private void HandleMonthCardCanAward(params object[] paras)
    {
        string eventKey = RedPointManager.RedPointType.MonthCardCanAward.ToString();
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            eventDic[eventKey] = false;
            foreach (bool v in eventDic.Values)
            {
                if (v)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
            return;
        }

        int conditionValue = (int)paras[0];
        if (conditionValue > 0)
        {
            eventDic[eventKey] = true;
        }
        else
        {
            eventDic[eventKey] = false;
        }
        foreach (bool v in eventDic.Values)
        {
            if (v)
            {
                redPointImage.SetActive(true);
                return;
            }
        }
        redPointImage.SetActive(false);
    }

    //成长基金红点刷新回调
    private void HandleGrowthFundCanAward(params object[] paras)
    {
        string eventKey = RedPointManager.RedPointType.GrowthFundCanAward.ToString();
        // Same empty-event rule as the sign-in handler: this flag is cleared and the others decide
        // visibility.
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            eventDic[eventKey] = false;
            foreach (bool v in eventDic.Values)
            {
                if (v)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
            return;
        }

        // The `as` cast yields null for any other argument type, which is treated the same as an
        // empty list and clears the flag.
        List < RedPointInfo > listRed= paras[0] as List<RedPointInfo>;
        if (listRed != null && listRed.Count>0)
        {
            eventDic[eventKey] = true;
        }
        else
        {
            eventDic[eventKey] = false;
        }
        foreach (bool v in eventDic.Values)
        {
            if (v)
            {
                redPointImage.SetActive(true);
                return;
            }
        }
        redPointImage.SetActive(false);
    }

    //限时强化红点刷新回调
    private void HandleCanStrengthRaise(params object[] paras)
    {
        string eventKey = RedPointManager.RedPointType.CanStrengthRaise.ToString();
        // Same rules as sign-in: a boxed int above 0 sets the flag, and the OR over all flags sets
        // the dot.
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            eventDic[eventKey] = false;
            foreach (bool v in eventDic.Values)
            {
                if (v)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
            return;
        }

        int conditionValue = (int)paras[0];
        if (conditionValue > 0)
        {
            eventDic[eventKey] = true;
        }
        else
        {
            eventDic[eventKey] = false;
        }
        foreach (bool v in eventDic.Values)
        {
            if (v)
            {
                redPointImage.SetActive(true);
                return;
            }
        }
        redPointImage.SetActive(false);
    }

    private void HandleShareRedpoint(params object[] paras)
    {
        // The share event uses the list form: a non-empty `List<RedPointInfo>` sets the flag.
        string eventKey = RedPointManager.RedPointType.ShareRedPont.ToString();
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            eventDic[eventKey] = false;
            foreach (bool v in eventDic.Values)
            {
                if (v)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
            return;
        }

        // A null result from `as`, or an empty list, leaves this flag false.
        List<RedPointInfo> listRed = paras[0] as List<RedPointInfo>;
        if (listRed != null && listRed.Count > 0)
        {
            eventDic[eventKey] = true;
        }
        else
        {
            eventDic[eventKey] = false;
        }
        foreach (bool v in eventDic.Values)
        {
            if (v)
            {
                redPointImage.SetActive(true);
                return;
            }
        }
        redPointImage.SetActive(false);
    }

    private void HandleInviteActive(params object[] paras)
    {
        // The invite event follows the same list rule as share and growth fund.
        string eventKey = RedPointManager.RedPointType.InviteActive.ToString();
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            eventDic[eventKey] = false;
            foreach (bool v in eventDic.Values)
            {
                if (v)
                {
                    redPointImage.SetActive(true);
                    return;
                }
            }
            redPointImage.SetActive(false);
            return;
        }

        // Only list length matters; the `RedPointInfo` contents are not read here.
        List<RedPointInfo> listRed = paras[0] as List<RedPointInfo>;
        if (listRed != null && listRed.Count > 0)
        {
            eventDic[eventKey] = true;
        }
        else
        {
            eventDic[eventKey] = false;
        }
        foreach (bool v in eventDic.Values)
        {
            if (v)
            {
                redPointImage.SetActive(true);
                return;
            }
        }
        redPointImage.SetActive(false);
    }
}
