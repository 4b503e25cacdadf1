/*
 * Animates the change of up to three values (a level and two attributes) after an upgrade. Play
 * stores the base values and deltas through ShowValue, shows signed delta labels at alpha 0, and
 * starts a state machine that Update advances every frame: Starting → Holding → Moving → Ending →
 * Trailer → Idle. Over these phases the deltas fade in, wait, slide toward their current-value
 * labels while fading out, and then the current-value labels count up to the new totals.
 * ChangeStatus resets the shared timer on every phase change, so each duration is measured from
 * the start of its own phase. animationType decides whether the phases read the int copies of the
 * values (Equip) or the float copies with a "%" suffix (Ornament). The end callback fires when
 * Trailer begins, not when the state returns to Idle.
 */
using UnityEngine;

/// <summary>
/// 强化等相关属性改变动画
/// </summary>
public class EquipEnhanceAttributeChangingAnimation : MonoBehaviour 
{
    /// <summary>
    /// ChangeStatus invokes this with no arguments, so the params array it receives is empty.
    /// </summary>
    public delegate void AttPlayedEndDelegate(params object[] paras);

  
    /// <summary>
    /// Equip shows plain integers and the per-frame phases read the int fields. Ornament appends
    /// "%" and the phases read the float fields.
    /// </summary>
    public enum EmAttributeType
    {
        Equip,          //武器装备
        Ornament,       //饰品
    }
    public EmAttributeType animationType;

    #region // 需要设置的属性
    /// <summary>
    /// Length in seconds of the fade-in. The delta labels' alpha rises linearly from 0 to 1 over
    /// this time.
    /// </summary>
    public float startingTime = 0.3f;
    public float startingAlpha = 0.7f;
    public float startingScale = 1.3f;


    /// <summary>
    /// Seconds the delta labels stay fully visible before they start to move.
    /// </summary>
    public float holdingTime = 0.5f;

    /// <summary>
    /// Seconds over which the delta labels slide to their value labels and fade from 1 to 0.
    /// </summary>
    public float movingTime = 1.0f;

    /// <summary>
    /// Seconds over which the current-value labels count from the old value to old plus delta.
    /// </summary>
    public float destScaleColorfyTime = 0.4f;
    public float deststartScale = 1.3f;
    /// <summary>
    /// Length of the last phase before Idle. At 0 the Trailer state lasts a single frame, because
    /// any positive deltaTime reaches it.
    /// </summary>
    public float trailerTime = 0.0f;
    #endregion 
    /// <summary>
    /// The phases in play order. Update moves forward only, and Play re-enters at Starting.
    /// </summary>
    private enum EmMyStatus
    {
        Idle,
        Starting,
        Holding,
        Moving,
        Ending,
        Trailer,
    }
    private EmMyStatus myStatus = EmMyStatus.Idle;
    /// <summary>
    /// Seconds elapsed since the last ChangeStatus. Each phase turns it into a 0..1 progress value.
    /// </summary>
    private float timer = 0;

    /// <summary>
    /// These three are the delta labels that fade and move. They are passed to SetDeltaLabel as
    /// attrDeltaLabel.
    /// </summary>
    public UILabel LvLabel;
    public UILabel Att1Label;
    public UILabel Att2Label;

    /// <summary>
    /// When an anchor is set, SetDeltaLabel places the matching delta label just to the right of
    /// it.
    /// </summary>
    public Transform LvDeltaAnchor;
    public Transform Att1DeltaAnchor;
    public Transform Att2DeltaAnchor;

    /// <summary>
    /// Extra horizontal offset added to the anchor x, in the anchor's local units.
    /// </summary>
    public int LvDeltaAnchorValue = 0;
    public int Att1DeltaAnchorValue = 0;
    public int Att2DeltaAnchorValue = 0;

    /// <summary>
    /// Labels that show the value itself. Their world positions are also the targets that the delta
    /// labels slide to.
    /// </summary>
    public UILabel LvCurValueLabel;
    public UILabel Att1CurValueLabel;
    public UILabel Att2CurValueLabel;

    private bool isInited = false;

    /// <summary>
    /// When false, the delta labels still fade out during Moving but keep their position.
    /// </summary>
    public bool enableAttributeDeltaLabelMove = true;

    #region // 动画相关变量

    /// <summary>
    /// World-space offsets from each delta label's start position to its value label. They are
    /// measured once, in Init.
    /// </summary>
    Vector3 levelMoveVector;
    Vector3 att1MoveVector;
    Vector3 att2MoveVector;
    /// <summary>
    /// Start positions for the slide. Init sets them, and SetDeltaLabel overwrites them whenever an
    /// anchor repositions a label.
    /// </summary>
    Vector3 LvLabelOrgPos;
    Vector3 Att1LabelOrgPos;
    Vector3 Att2LabelOrgPos;

    // 属性现有值
    int LvCurValue;
    /// <summary>
    /// Int copies that the Equip branches of Starting, MoveAttributeDeltaLabels and Ending read.
    /// Only the int ShowValue writes them.
    /// </summary>
    int Att1CurValue;
    int Att2CurValue;

    // 属性增量值
    int LvAddValue;
    int Att1AddValue;
    int Att2AddValue;

    // 属性现有值
    float LvCurValueFloat;
    /// <summary>
    /// Float copies that the Ornament branches read. Both ShowValue overloads write these.
    /// </summary>
    float Att1CurValueFloat;
    float Att2CurValueFloat;

    // 属性增量值
    float LvAddValueFloat;
    float Att1AddValueFloat;
    float Att2AddValueFloat;

    /// <summary>
    /// Set by the latest Play and invoked on entering Trailer.
    /// </summary>
    AttPlayedEndDelegate aniPlayEndCallback;
    #endregion 

    #region // 测试用
    /// <summary>
    /// Setting testBtn in the inspector makes the next Update call the int Play with base values
    /// 101, 102 and 103 and the test deltas, then clear the flag.
    /// </summary>
    public bool testBtn = false;
    public int testAtt1 = 0;
    public int testLv = 0;
    public int testAtt2 = 0;
    public int testMagr = 0;
    #endregion 

    /// <summary>
    /// 编辑器状态赋值组件
    /// </summary>
    void Init()
    {
        // Runs only once. The move vectors therefore reflect the label positions at the first
        // Play, and later layout changes do not update them. A row is measured only when its
        // current-value label is assigned.
        if (isInited)
            return;

        if (LvCurValueLabel != null)
        {
            // Move vector = target world position minus delta label world position. Multiplied by
            // a 0..1 progress, it takes the label from its start to the value label.
            LvLabelOrgPos = LvLabel.transform.position;
            levelMoveVector = LvCurValueLabel.transform.position - LvLabelOrgPos;
        }
        if (Att1CurValueLabel != null)
        {
            Att1LabelOrgPos = Att1Label.transform.position;
            att1MoveVector = Att1CurValueLabel.transform.position - Att1LabelOrgPos;
        }
        if (Att2CurValueLabel != null)
        {
            Att2LabelOrgPos = Att2Label.transform.position;
            att2MoveVector = Att2CurValueLabel.transform.position - Att2LabelOrgPos;
        }

        isInited = true;
    }

    // Update is called once per frame
    void Update()
    {
        // This test hook returns before the state machine, so that frame adds no time to any
        // phase.
        if (testBtn)
        {
            Play(101, 102, 103, testLv, testAtt1, testAtt2, null);
            testBtn = false;
            return;
        }

        // Every active phase adds deltaTime and then compares the total with its own duration.
        // Example: startingTime 0.3 with 0.1s frames gives alpha 0 on entry, then about 0.33 and
        // 0.67, then a clamped 1 as the phase switches to Holding.
        switch (myStatus)
        {
            case EmMyStatus.Idle:
                break;
            case EmMyStatus.Starting:
                {
                    timer += Time.deltaTime;

                    Starting();


                    if (timer >= startingTime)
                    {
                        ChangeStatus(EmMyStatus.Holding);
                    }
                }

                break;
            // Nothing is drawn here. The labels keep the alpha that Starting left them at.
            case EmMyStatus.Holding:
                {
                    timer += Time.deltaTime;

                    if (timer >= holdingTime)
                    {
                        ChangeStatus(EmMyStatus.Moving);
                    }
                }
                break;
            // On the frame timer reaches movingTime, the progress is clamped to 1, so the labels
            // end exactly on their targets at alpha 0 before Ending begins.
            case EmMyStatus.Moving:
                {
                    timer += Time.deltaTime;

                    MoveAttributeDeltaLabels();
                    if (timer >= movingTime)
                    {
                        ChangeStatus(EmMyStatus.Ending);
                    }
                }
                break;
            case EmMyStatus.Ending:
                {
                    timer += Time.deltaTime;

                    Ending();


                    if (timer >= destScaleColorfyTime)
                    {
                        ChangeStatus(EmMyStatus.Trailer);
                    }
                }
                break;
            // The callback has already fired on entry to this phase. This phase only spends
            // trailerTime before the state returns to Idle.
            case EmMyStatus.Trailer:
                {
                    timer += Time.deltaTime;

                    Trailer();

                    if (timer >= trailerTime)
                    {
                        ChangeStatus(EmMyStatus.Idle);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="lv"></param>
    /// <param name="value1"></param>
    /// <param name="value2"></param>
    /// <param name="lvDelta"></param>
    /// <param name="value1Delta"></param>
    /// <param name="value2Delta"></param>
    public void Play(int lv, int value1, int value2, int lvDelta, int value1Delta, int value2Delta, AttPlayedEndDelegate endCallback)
    {
        // Init runs before ShowValue, so the move vectors are measured from where the delta labels
        // were before any anchor placement. SetDeltaLabel later changes only the start positions.
        if (!isInited)
        {
            Init();
        }
        ShowValue(lv, value1, value2, lvDelta, value1Delta, value2Delta);
        // If the component is already in Starting, ChangeStatus returns early, so the fade timer
        // keeps running instead of restarting.
        ChangeStatus(EmMyStatus.Starting);
        aniPlayEndCallback = endCallback;
    }
    /// <summary>
    /// Float variant. It writes only the float copies, so the int fields keep whatever an earlier
    /// int call stored.
    /// </summary>
    public void Play(float lv, float value1, float value2, float lvDelta, float value1Delta, float value2Delta, AttPlayedEndDelegate endCallback)
    {
        if (!isInited)
        {
            Init();
        }
        ShowValue(lv, value1, value2, lvDelta, value1Delta, value2Delta);
        ChangeStatus(EmMyStatus.Starting);
        aniPlayEndCallback = endCallback;
    }

 
    /// <summary>
    /// 显示数值
    /// </summary>
    /// <param name="lv"></param>
    /// <param name="value1"></param>
    /// <param name="value2"></param>
    /// <param name="lvDelta"></param>
    /// <param name="value1Delta"></param>
    /// <param name="value2Delta"></param>
    public void ShowValue(int lv, int value1, int value2, int lvDelta, int value1Delta, int value2Delta)
    {
        // Stores both int and float copies, so either animationType has values to read.
        LvCurValue = lv;
        LvAddValue = lvDelta;
        Att1CurValue = value1;
        Att1AddValue = value1Delta;
        Att2CurValue = value2;
        Att2AddValue = value2Delta;

        LvCurValueFloat = lv;
        LvAddValueFloat = lvDelta;
        Att1CurValueFloat = value1;
        Att1AddValueFloat = value1Delta;
        Att2CurValueFloat = value2;
        Att2AddValueFloat = value2Delta;

        // Delta labels start invisible so that Starting can fade them in from 0.
        float alpha = 0.0f;

        SetAttributeValues(value1, value1Delta, Att1CurValueLabel, Att1Label, ref Att1LabelOrgPos, Att1DeltaAnchor, Att1DeltaAnchorValue, alpha);
        SetAttributeValues(value2, value2Delta, Att2CurValueLabel, Att2Label, ref Att2LabelOrgPos, Att2DeltaAnchor, Att2DeltaAnchorValue, alpha);
        SetAttributeValues(lv, lvDelta, LvCurValueLabel, LvLabel, ref LvLabelOrgPos, LvDeltaAnchor, LvDeltaAnchorValue, alpha);
    }
    /// <summary>
    /// Updates only the float copies. The int fields that the Equip phases read are left unchanged.
    /// </summary>
    public void ShowValue(float lv, float value1, float value2, float lvDelta, float value1Delta, float value2Delta)
    {
        LvCurValueFloat = lv;
        LvAddValueFloat = lvDelta;
        Att1CurValueFloat = value1;
        Att1AddValueFloat = value1Delta;
        Att2CurValueFloat = value2;
        Att2AddValueFloat = value2Delta;

        float alpha = 0.0f;

        SetAttributeValuesFloat(value1, value1Delta, Att1CurValueLabel, Att1Label, ref Att1LabelOrgPos, Att1DeltaAnchor, Att1DeltaAnchorValue, alpha);
        SetAttributeValuesFloat(value2, value2Delta, Att2CurValueLabel, Att2Label, ref Att2LabelOrgPos, Att2DeltaAnchor, Att2DeltaAnchorValue, alpha);
        SetAttributeValuesFloat(lv, lvDelta, LvCurValueLabel, LvLabel, ref LvLabelOrgPos, LvDeltaAnchor, LvDeltaAnchorValue, alpha);
    }

        /// <summary>
    /// 隐藏所有属性增量标签
    /// </summary>
    public void HideDeltaLabels()
    {
        // Only deactivates the labels. The next ShowValue reactivates every delta label whose
        // delta is nonzero.
        if (Att1Label != null)
        {
            Att1Label.gameObject.SetActive(false);
        }
        if (Att2Label != null)
        {
            Att2Label.gameObject.SetActive(false);
        }
        if (LvLabel != null)
        {
            LvLabel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 动画是否正在播放
    /// </summary>
    /// <returns></returns>
    public bool IsPlaying()
    {
        // Stays true during Trailer, so it is still true when the end callback runs.
        return myStatus != EmMyStatus.Idle;
    }

    /// <summary>
    /// Sets Idle directly, bypassing ChangeStatus. No callback fires, the timer is not reset, and
    /// the labels keep their current alpha, position and text.
    /// </summary>
    public void Stop()
    {
        myStatus = EmMyStatus.Idle;
    }

    /// <summary>
    /// 状态切换相应处理
    /// </summary>
    /// <param name="newStatus"></param>
    void ChangeStatus(EmMyStatus newStatus)
    {
        // Requests for the current state are ignored, and the timer is not reset in that case.
        if (newStatus == myStatus)
            return;

        timer = 0.0f;

        if (newStatus == EmMyStatus.Starting)
        {
            // Calls Starting with timer 0, so the deltas show alpha 0 right away rather than one
            // frame later.
            Starting();
        }
        else if (newStatus == EmMyStatus.Trailer)
        {
            // The callback fires once the count-up has finished, before the optional trailer time.
            if (aniPlayEndCallback != null)
            {
                aniPlayEndCallback();
            }
        }

        myStatus = newStatus;
    }

    /// <summary>
    /// 开始
    /// </summary>
    void Starting()
    {
        // Despite the name, this value is used as alpha. It is timer / startingTime clamped at 1,
        // for example 0.15 / 0.3 = 0.5.
        float curScale = 1.0f;

        if(timer < startingTime)
            curScale = timer / startingTime;

        // Rows with a zero delta are skipped. SetDeltaLabel has already deactivated their labels.
        if (animationType == EmAttributeType.Equip)
        {
            if (LvAddValue != 0)
            {
                LvLabel.alpha = curScale;
            }
            if (Att1AddValue != 0)
            {
                Att1Label.alpha = curScale;
            }
            if (Att2AddValue != 0)
            {
                Att2Label.alpha = curScale;
            }
        }
        else
        {
            if (LvAddValueFloat != 0)
            {
                LvLabel.alpha = curScale;
            }
            if (Att1AddValueFloat != 0)
            {
                Att1Label.alpha = curScale;
            }
            if (Att2AddValueFloat != 0)
            {
                Att2Label.alpha = curScale;
            }
        }
    }

    /// <summary>
    /// 移动属性变化标签
    /// </summary>
    void MoveAttributeDeltaLabels()
    {
        // Progress of the slide, clamped at 1. Example: movingTime 1.0 and timer 0.25 put a label
        // a quarter of the way along its move vector, at alpha 0.75.
        float curtimer = 1.0f;

        if (timer < movingTime)
            curtimer = timer / movingTime;

        float alpha = 1.0f - curtimer;
        
        if (animationType == EmAttributeType.Equip)
        {
            if (LvAddValue != 0)
            {
                if (enableAttributeDeltaLabelMove)
				{
                    LvLabel.transform.position = LvLabelOrgPos + levelMoveVector * curtimer;
				}
                LvLabel.alpha = alpha;
            }
            if (Att1AddValue != 0)
            {
                if (enableAttributeDeltaLabelMove)
				{
                    Att1Label.transform.position = Att1LabelOrgPos + att1MoveVector * curtimer;
				}
                Att1Label.alpha = alpha;
            }
            if (Att2AddValue != 0)
            {
                if (enableAttributeDeltaLabelMove)
				{
                    Att2Label.transform.position = Att2LabelOrgPos + att2MoveVector * curtimer;
				}
                Att2Label.alpha = alpha;
            }
        }
        else
        {
            if (LvAddValueFloat != 0)
            {
                if (enableAttributeDeltaLabelMove)
				{
                    LvLabel.transform.position = LvLabelOrgPos + levelMoveVector * curtimer;
				}
                LvLabel.alpha = alpha;
            }
            if (Att1AddValueFloat != 0)
            {
                if (enableAttributeDeltaLabelMove)
				{
                    Att1Label.transform.position = Att1LabelOrgPos + att1MoveVector * curtimer;
				}
                Att1Label.alpha = alpha;
            }
            if (Att2AddValueFloat != 0)
            {
                if (enableAttributeDeltaLabelMove)
				{
                    Att2Label.transform.position = Att2LabelOrgPos + att2MoveVector * curtimer;
				}
                Att2Label.alpha = alpha;
            }
        }
    }

    /// <summary>
    /// 属性改变值
    /// </summary>
    void Ending()
    {
        // Count-up progress from 0 to 1 over destScaleColorfyTime.
        float curScale = 1.0f;

        if (timer < destScaleColorfyTime)
            curScale = timer / destScaleColorfyTime;


        if (animationType == EmAttributeType.Equip)
        {
            if (LvAddValue != 0)
            {
                // The interpolated value is cast to int, which truncates toward zero. Example: 10
                // + 5 × 0.5 = 12.5 shows "12", and the final frame shows "15". A delta of -5 at
                // 0.5 gives 7.5, which shows "7".
                LvCurValueLabel.text = ((int)(LvCurValue + LvAddValue * curScale)).ToString();
            }
            if (Att1AddValue != 0)
            {
                Att1CurValueLabel.text = ((int)(Att1CurValue + Att1AddValue * curScale)).ToString();
            }
            if (Att2AddValue != 0)
            {
                Att2CurValueLabel.text = ((int)(Att2CurValue + Att2AddValue * curScale)).ToString();
            }
        }
        else
        {
            if (LvAddValueFloat != 0)
            {
                // The float path also truncates before adding "%". The count-up therefore shows
                // whole numbers even when SetAttributeValuesFloat first showed a decimal such as
                // "12.5%".
                LvCurValueLabel.text = ((int)(LvCurValueFloat + LvAddValueFloat * curScale)).ToString() + "%";
            }
            if (Att1AddValueFloat != 0)
            {
                Att1CurValueLabel.text = ((int)(Att1CurValueFloat + Att1AddValueFloat * curScale)).ToString() + "%";
            }
            if (Att2AddValueFloat != 0)
            {
                Att2CurValueLabel.text = ((int)(Att2CurValueFloat + Att2AddValueFloat * curScale)).ToString() + "%";
            }
        }
    }

    void Trailer()
    {
        if(trailerTime <= 0)
            return;

        float curScale = 1.0f;

        if (timer < trailerTime)
            curScale = timer / trailerTime;
    }

    /// <summary>
    /// If either the value label or the delta label is missing, nothing in that row is updated.
    /// Otherwise the base value is shown at once, and Ending replaces it later only when the delta
    /// is nonzero.
    /// </summary>
    void SetAttributeValues(int attr, int delta, UILabel attLabel, UILabel attrDeltaLabel, ref Vector3 deltaLabelOrgPos, Transform deltaAnchor, int anchorValue, float startAlpha)
    {
        if (attLabel == null || attrDeltaLabel == null)
            return;

        if (animationType == EmAttributeType.Equip)
        {
            attLabel.text = attr.ToString();
        }
        else // Ornament
        {
            attLabel.text = attr.ToString() + '%';
        }

        SetDeltaLabel(attrDeltaLabel, delta, ref deltaLabelOrgPos, deltaAnchor, anchorValue, startAlpha);
    }

    /// <summary>
    /// Float ToString keeps decimals and uses the current culture's format, so 12.5 shows as
    /// "12.5%" in the Ornament case. The float delta selects the float SetDeltaLabel overload.
    /// </summary>
    void SetAttributeValuesFloat(float attr, float delta, UILabel attLabel, UILabel attrDeltaLabel, ref Vector3 deltaLabelOrgPos, Transform deltaAnchor, int anchorValue, float startAlpha)
    {
        if (attLabel == null || attrDeltaLabel == null)
            return;

        if (animationType == EmAttributeType.Equip)
        {
            attLabel.text = attr.ToString();
        }
        else // Ornament
        {
            attLabel.text = attr.ToString() + '%';
        }

        SetDeltaLabel(attrDeltaLabel, delta, ref deltaLabelOrgPos, deltaAnchor, anchorValue, startAlpha);
    }
    /// <summary>
    /// A zero value deactivates the label and returns before alpha or position are touched. A
    /// positive value gives green "+ n", and a negative value gives red "- n" using the magnitude,
    /// so -3 becomes "- 3".
    /// </summary>
    void SetDeltaLabel(UILabel label, int value, ref Vector3 deltaLabelOrgPos, Transform anchor, int anchorValue, float startAlpha)
    {
        if (label == null)
            return;

        if (value == 0)
        {
            label.gameObject.SetActive(false);
            return;
        }
        else
        {
            label.gameObject.SetActive(true);
        }

        if (value > 0)
        {
            if (animationType == EmAttributeType.Equip)
            {
                label.text = string.Format("+ {0}", value);
            }
            else
            {
                label.text = string.Format("+ {0}%", value);
            }
            label.color = new Color(0f, 1f, 0f);
        }
        else if (value < 0)
        {
            if (animationType == EmAttributeType.Equip)
            {
                label.text = string.Format("- {0}", -value);
            }
            else
            {
                label.text = string.Format("- {0}%", -value);
            }
            label.color = new Color(1f, 0f, 0f);
        }

        label.alpha = startAlpha;

        // The anchor's localPosition is used as the label's localPosition, and x is shifted by
        // anchorValue plus half the label width. Example: anchor x 100, anchorValue 10 and width
        // 40 give x 130.
        if (anchor != null)
        {
            Vector2 labelSize = label.localSize;

            Vector3 targetPos = anchor.localPosition;
            targetPos.x += anchorValue + labelSize.x * 0.5f;
            label.transform.localPosition = targetPos;
            // The resulting world position becomes the start point that MoveAttributeDeltaLabels
            // slides from.
            deltaLabelOrgPos = label.transform.position;
        }
        else
        {
            // Without an anchor, the label is put back at its stored start position. This undoes
            // the slide from the previous play.
            label.transform.position = deltaLabelOrgPos;
        }
    }
    /// <summary>
    /// Same as the int overload. "{0}" prints the float with its default format, so 2.5 becomes "+
    /// 2.5" or "+ 2.5%".
    /// </summary>
    void SetDeltaLabel(UILabel label, float value, ref Vector3 deltaLabelOrgPos, Transform anchor, int anchorValue, float startAlpha)
    {
        if (label == null)
            return;

        if (value == 0)
        {
            label.gameObject.SetActive(false);
            return;
        }
        else
        {
            label.gameObject.SetActive(true);
        }

        if (value > 0)
        {
            if (animationType == EmAttributeType.Equip)
            {
                label.text = string.Format("+ {0}", value);
            }
            else
            {
                label.text = string.Format("+ {0}%", value);
            }
            label.color = new Color(0f, 1f, 0f);
        }
        else if (value < 0)
        {
            if (animationType == EmAttributeType.Equip)
            {
                label.text = string.Format("- {0}", -value);
            }
            else
            {
                label.text = string.Format("- {0}%", -value);
            }
            label.color = new Color(1f, 0f, 0f);
        }

        label.alpha = startAlpha;

        if (anchor != null)
        {
            Vector2 labelSize = label.localSize;

            Vector3 targetPos = anchor.localPosition;
            targetPos.x += anchorValue + labelSize.x * 0.5f;
            label.transform.localPosition = targetPos;
            deltaLabelOrgPos = label.transform.position;
        }
        else
        {
            label.transform.position = deltaLabelOrgPos;
        }
    }
}
