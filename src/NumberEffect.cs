/*
 * Animates a UILabel from the previous target value toward a new one set through numValue. Each
 * frame it steps by a fixed amount chosen from the remaining distance and appends lastStr to the
 * displayed number.
 */
using UnityEngine;

public class NumberEffect : MonoBehaviour
{
    public enum EffectType
    {
        PlusAndMinuse,
    }

    UILabel _numberLabel;

    public NumberEffect.EffectType effectType;

    UILabel numberLabel
    {
        get
        {
            if (null == _numberLabel)
            {
                // Cached on first access; the label must sit on the same GameObject.
                _numberLabel = GetComponent<UILabel>();
            }
            return _numberLabel;
        }
    }
    public float myValue = -1;

    bool markedAsChanged = true;
    public float targetValue = -1;
    private float curNumValue = -1;

    public string lastStr = string.Empty;
    public float numValue
    {
        get
        {
            return targetValue;
        }
        set
        {
            if(targetValue == value)
            {
                return;
            }

            // The animation restarts from the old target, not from the value currently shown
            // mid-animation.
            curNumValue = targetValue;
            targetValue = value;
            markedAsChanged = true;
        }
    }

    void Update()
    {
        if (markedAsChanged)
        {
            if (curNumValue == targetValue)
            {
                markedAsChanged = false;
                return;
            }

            //变动速率
            float speed = 1;
            // Step size shrinks as the gap shrinks; e.g. from 0 to 20 the gap of 20 gives steps of
            // 8 (8, 16), then the gap of 4 gives steps of 1 (17 to 20).
            float tValue = Mathf.Abs(curNumValue - targetValue);  //要变动的数值
            if (tValue > 10000000)
            {
                speed = 6996939f;
            }
            else if (tValue > 1000000)
            {
                speed = 696928f;
            }
            else if (tValue > 100000)
            {
                speed = 67987f;
            }
            else if (tValue > 10000)
            {
                speed = 6696f;
            }
            else if (tValue > 1000)
            {
                speed = 695f;
            }
            else if (tValue > 100)
            {
                speed = 64f;
            }
            else if (tValue > 10)
            {
                speed = 8f;
            }
            if (curNumValue < targetValue)
            {
                curNumValue += speed;
            }
            else if (curNumValue > targetValue)
            {
                curNumValue -= speed;
            }
            // Snaps exactly to the target once both share the same integer part, which also ends
            // the animation on the next frame.
            if (Mathf.Floor(curNumValue) == Mathf.Floor(targetValue))
            {
                curNumValue = targetValue;
            }

            numberLabel.text = curNumValue + lastStr;
        }
    }
}
