/*
 * Animates four attribute rows, each a value label and a delta label, with a timed state machine
 * advanced in Update. Play loads old values and deltas, then enters Starting. ChangeStatus resets
 * the timer on each phase change, and Progress turns the timer into a 0 to 1 fraction for the
 * current phase. The arrays indexed 0 to 3 carry values, deltas and label positions between
 * phases. Stop and IsPlaying only touch myStatus.
 */
using UnityEngine;

/// <summary>
/// 英雄属性改变动画(攻击, 生命, 物防, 魔防), in the phases of EquipEnhanceAttributeChangingAnimation:
/// the delta labels fade in, hold, slide onto the value labels while fading out, then the values
/// count from the old to the new numbers. If SetNextDeltaAttribute queued the next level's growth,
/// the delta labels then come back showing it.
/// </summary>
public class HeroAttributeChangingAnimation : MonoBehaviour
{
    #region // 需要设置的属性
    /// <summary>
    /// Each duration is in seconds and counted from the moment ChangeStatus entered that phase. A
    /// zero or negative value ends the phase in its first frame at full progress, because Progress
    /// then returns 1 without dividing.
    /// </summary>
    public float startingTime = 0.3f;
    public float holdingTime = 0.5f;
    public float movingTime = 1.0f;
    /// <summary>
    /// This is the length of the Ending phase, during which the value labels count from the old
    /// number to the new.
    /// </summary>
    public float destScaleColorfyTime = 0.4f;
    public float trailerTime = 0.3f;
    #endregion

    private enum EmMyStatus
    {
        Idle,
        Starting,
        Holding,
        Moving,
        Ending,
        Trailer,
    }
    /// <summary>
    /// While Idle, Update returns at once, so labels stay exactly as the last phase left them.
    /// </summary>
    private EmMyStatus myStatus = EmMyStatus.Idle;
    private float timer = 0;

    public UILabel AttackCurValueLabel;
    public UILabel HpCurValueLabel;
    public UILabel ArmorCurValueLabel;
    public UILabel MagicResistanceCurValueLabel;

    public UILabel AttackDeltaLabel;
    public UILabel HpDeltaLabel;
    public UILabel ArmorDeltaLabel;
    public UILabel MagicResistanceDeltaLabel;

    public bool enableAttributeDeltaLabelMove = true;

    private bool isInited = false;

    // 0 攻击, 1 生命, 2 物防, 3 魔防
    private UILabel[] curValueLabels;
    private UILabel[] deltaLabels;
    /// <summary>
    /// World-space start positions captured once by Init, and SetDeltaLabel puts each delta label
    /// back here before it fades in.
    /// </summary>
    private Vector3[] deltaLabelOrgPos = new Vector3[4];
    /// <summary>
    /// Offset from each delta label's start to its value label, so a progress of 1 lands the delta
    /// on the value.
    /// </summary>
    private Vector3[] moveVectors = new Vector3[4];
    private int[] curValues = new int[4];
    /// <summary>
    /// Deltas animated in the current run, and a zero entry means that row is hidden and skipped by
    /// every phase.
    /// </summary>
    private int[] addValues = new int[4];
    /// <summary>
    /// Deltas shown in the Trailer phase, used only while hasNextDelta is true.
    /// </summary>
    private int[] nextAddValues = new int[4];
    private bool hasNextDelta = false;

    void Init()
    {
        // Positions are read only on the first call, so moving the labels later leaves stale start
        // points and offsets.
        if (isInited)
            return;

        curValueLabels = new UILabel[] { AttackCurValueLabel, HpCurValueLabel, ArmorCurValueLabel, MagicResistanceCurValueLabel };
        deltaLabels = new UILabel[] { AttackDeltaLabel, HpDeltaLabel, ArmorDeltaLabel, MagicResistanceDeltaLabel };
        for (int i = 0; i < 4; i++)
        {
            // A row lacking either label gets no stored position or offset.
            if (curValueLabels[i] != null && deltaLabels[i] != null)
            {
                deltaLabelOrgPos[i] = deltaLabels[i].transform.position;
                moveVectors[i] = curValueLabels[i].transform.position - deltaLabelOrgPos[i];
            }
        }
        isInited = true;
    }

    void Update()
    {
        if (myStatus == EmMyStatus.Idle)
            return;

        // A long frame can push timer past the phase end, and Progress clamps at 1, so the final
        // state is still drawn before switching.
        timer += Time.deltaTime;
        switch (myStatus)
        {
            case EmMyStatus.Starting:
                // With startingTime 0.3 and timer 0.15, the delta labels are at alpha 0.5.
                SetDeltaAlpha(addValues, Progress(startingTime));
                if (timer >= startingTime)
                    ChangeStatus(EmMyStatus.Holding);
                break;
            case EmMyStatus.Holding:
                if (timer >= holdingTime)
                    ChangeStatus(EmMyStatus.Moving);
                break;
            case EmMyStatus.Moving:
                MoveDeltaLabels(Progress(movingTime));
                if (timer >= movingTime)
                    ChangeStatus(EmMyStatus.Ending);
                break;
            case EmMyStatus.Ending:
                ShowCountingValues(Progress(destScaleColorfyTime));
                // Without a queued next delta the run ends here, with the value labels showing the
                // new numbers.
                if (timer >= destScaleColorfyTime)
                    ChangeStatus(hasNextDelta ? EmMyStatus.Trailer : EmMyStatus.Idle);
                break;
            case EmMyStatus.Trailer:
                SetDeltaAlpha(nextAddValues, Progress(trailerTime));
                if (timer >= trailerTime)
                    ChangeStatus(EmMyStatus.Idle);
                break;
        }
    }

    private float Progress(float phaseTime)
    {
        // With movingTime 1.0 and timer 0.25 this gives 0.25, and from timer 1.0 onward it gives
        // 1.
        return timer < phaseTime ? timer / phaseTime : 1.0f;
    }

    /// <summary>
    /// 播放动画: values start at the old numbers and change by the deltas.
    /// </summary>
    public void Play(int attack, int hp, int armor, int magicResistance, int attackDelta, int hpDelta, int armorDelta, int magicResistanceDelta)
    {
        Init();
        curValues[0] = attack;
        curValues[1] = hp;
        curValues[2] = armor;
        curValues[3] = magicResistance;
        addValues[0] = attackDelta;
        addValues[1] = hpDelta;
        addValues[2] = armorDelta;
        addValues[3] = magicResistanceDelta;
        // Clearing the flag means SetNextDeltaAttribute must be called after Play for a trailer to
        // run.
        hasNextDelta = false;

        for (int i = 0; i < 4; i++)
        {
            if (curValueLabels[i] != null)
            {
                // Value labels show the old numbers until the Ending phase counts them up.
                curValueLabels[i].text = curValues[i].ToString();
            }
            SetDeltaLabel(i, addValues[i]);
        }
        // Restarts even when already playing.
        myStatus = EmMyStatus.Idle;
        ChangeStatus(EmMyStatus.Starting);
    }

    /// <summary>
    /// The growth of the next level, shown on the delta labels once the values have counted up.
    /// </summary>
    public void SetNextDeltaAttribute(int attackDelta, int hpDelta, int armorDelta, int magicResistanceDelta)
    {
        nextAddValues[0] = attackDelta;
        nextAddValues[1] = hpDelta;
        nextAddValues[2] = armorDelta;
        nextAddValues[3] = magicResistanceDelta;
        hasNextDelta = true;
    }

    /// <summary>
    /// 动画是否正在播放
    /// </summary>
    public bool IsPlaying()
    {
        return myStatus != EmMyStatus.Idle;
    }

    /// <summary>
    /// Freezes the animation where it is.
    /// </summary>
    public void Stop()
    {
        // Labels and timer are left as they are, and the next Play resets both.
        myStatus = EmMyStatus.Idle;
    }

    /// <summary>
    /// 隐藏所有属性增量标签
    /// </summary>
    public void HideDeltaLabels()
    {
        // The list is built from the fields directly, so this works even before Init has run.
        UILabel[] labels = { AttackDeltaLabel, HpDeltaLabel, ArmorDeltaLabel, MagicResistanceDeltaLabel };
        foreach (UILabel label in labels)
        {
            if (label != null)
            {
                label.gameObject.SetActive(false);
            }
        }
    }

    void ChangeStatus(EmMyStatus newStatus)
    {
        // Re-entering the current status is a no-op and does not reset the timer.
        if (newStatus == myStatus)
            return;

        timer = 0.0f;
        if (newStatus == EmMyStatus.Starting)
        {
            // Rows with a nonzero delta start fully transparent, so the fade-in begins from
            // nothing.
            SetDeltaAlpha(addValues, 0.0f);
        }
        else if (newStatus == EmMyStatus.Trailer)
        {
            for (int i = 0; i < 4; i++)
            {
                // Relabels each row with the next delta, resetting position and alpha, so Trailer
                // fades the labels in at their start spots.
                SetDeltaLabel(i, nextAddValues[i]);
            }
        }
        myStatus = newStatus;
    }

    /// <summary>
    /// "+ n" in green or "- n" in red, back at its start; a zero delta hides the label.
    /// </summary>
    void SetDeltaLabel(int index, int value)
    {
        UILabel label = deltaLabels[index];
        if (label == null)
            return;

        // Zero deltas hide the label, and the phase loops skip such rows by checking the value.
        if (value == 0)
        {
            label.gameObject.SetActive(false);
            return;
        }
        label.gameObject.SetActive(true);
        if (value > 0)
        {
            label.text = string.Format("+ {0}", value);
            label.color = new Color(0f, 1f, 0f);
        }
        else
        {
            // The negative value is negated for display, so -5 shows as "- 5" rather than "- -5".
            label.text = string.Format("- {0}", -value);
            label.color = new Color(1f, 0f, 0f);
        }
        label.alpha = 0.0f;
        label.transform.position = deltaLabelOrgPos[index];
    }

    void SetDeltaAlpha(int[] values, float alpha)
    {
        for (int i = 0; i < 4; i++)
        {
            // Rows whose value is zero are hidden, so their alpha is left alone.
            if (values[i] != 0 && deltaLabels[i] != null)
            {
                deltaLabels[i].alpha = alpha;
            }
        }
    }

    void MoveDeltaLabels(float progress)
    {
        for (int i = 0; i < 4; i++)
        {
            if (addValues[i] == 0 || deltaLabels[i] == null)
                continue;
            if (enableAttributeDeltaLabelMove)
            {
                // At progress 0.5 a label sits halfway between its start and its value label.
                deltaLabels[i].transform.position = deltaLabelOrgPos[i] + moveVectors[i] * progress;
            }
            // The fade-out happens even when movement is disabled, so the delta fades in place.
            deltaLabels[i].alpha = 1.0f - progress;
        }
    }

    void ShowCountingValues(float progress)
    {
        for (int i = 0; i < 4; i++)
        {
            if (addValues[i] != 0 && curValueLabels[i] != null)
            {
                // The cast truncates toward zero, so old 100 with delta 7 at progress 0.5 shows
                // 103, and at progress 1 it shows exactly 107.
                curValueLabels[i].text = ((int)(curValues[i] + addValues[i] * progress)).ToString();
            }
        }
    }
}
