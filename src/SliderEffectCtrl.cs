/*
 * Draws a segmented MP (anger) bar. SetValue stores the target value, moves the thumb to mark the
 * maximum, and either redraws at once or sets isChanging. Update then moves curShowValue toward
 * the target at 100 units per unscaled second. SetCurShow sizes the sprites so that every 10 units
 * equals one atlas sprite width. Above 60, a red layer is drawn over a full yellow bar.
 */
using UnityEngine;

public class SliderEffectCtrl : MonoBehaviour
{
    public const int VALUE_MAX = 120;
    public const int VALUE_MAX_CELL = 60;
    public const int VALUE_PER_CELL = 10;
    public const float CHANGE_SLIDER_SPEED = 100;
    public const float CHANGE_ALPHA_SPEED = 0.5f;

    public UISprite uiForeground;
    public UISprite uiForegroundBg;
    public UISprite uiBackground;
    public UISprite uiThumb;

    private int unitWidthOfForeground;
    private int unitHeightOfForeground;
    private Vector3 startPosOfThumb;

    private float curValue;
    private float curShowValue;
    private int maxShowValue;
    private bool isChanging;

    public const string PVP_NUQI_YELLOW = "nuqi";
    public const string PVP_NUQI_BROWN = "nuqi_01";
    public const string PVP_NUQI_RED = "nuqi_2";
    public const float changeHeight = 0.1f;

    private void Awake()
    {
        // Unit sprite size and thumb start are cached here. SetValue and SetCurShow compute every
        // width from these values.
        unitWidthOfForeground = uiForeground.GetAtlasSprite().width;
        unitHeightOfForeground = uiForeground.GetAtlasSprite().height;
        startPosOfThumb = uiThumb.transform.localPosition;


    }

    private void Update()
    {
        if (isChanging)
        {
            float differ = curValue - curShowValue;
            // Uses unscaled time, so changing the game speed does not speed up the bar. At 0.02 s
            // per frame, it moves 2 units per frame.
            float speed = CHANGE_SLIDER_SPEED * Time.unscaledDeltaTime;
            if (differ > 0)
            {
                // When the step would overshoot the target, the bar snaps to it and stops
                // animating.
                if (speed > differ)
                {
                    SetCurShow(curValue);
                    isChanging = false;
                }
                else
                {
                    SetCurShow(curShowValue + speed);
                }
            }
            else
            {
                if (speed >= -differ)
                {
                    SetCurShow(curValue);
                    isChanging = false;
                }
                else
                {
                    SetCurShow(curShowValue - speed);
                }
            }
        }
    }

    public void SetCurShow(float value)
    {
        curShowValue = value;
        int bgW = 0;
        // With a unit width of 12 and a value of 80, the red foreground is 12 × 20 / 10 = 24 wide
        // over a 72-wide yellow bar. A value of 30 with a maximum of 60 gives 36 yellow over 72
        // brown.
        if (value > VALUE_MAX_CELL)
        {
            value -= VALUE_MAX_CELL;
            uiForeground.spriteName = PVP_NUQI_RED;
            uiForegroundBg.spriteName = PVP_NUQI_YELLOW;
            bgW = unitWidthOfForeground * VALUE_MAX_CELL / VALUE_PER_CELL;//因为是60宽度
        }
        else
        {
            uiForeground.spriteName = PVP_NUQI_YELLOW;
            uiForegroundBg.spriteName = PVP_NUQI_BROWN;
            bgW = unitWidthOfForeground * maxShowValue / VALUE_PER_CELL;
        }
        uiForeground.SetDimensions((int)(unitWidthOfForeground * value / VALUE_PER_CELL), unitHeightOfForeground);
        uiForegroundBg.SetDimensions(bgW, unitHeightOfForeground);
    }

    public void SetValue(int curMp, int maxMp, bool now = false)
    {
        // Values are clamped to 120, which is two layers of 60.
        if (curMp > VALUE_MAX)
        {
            curMp = VALUE_MAX;
        }
        // The thumb moves only when the maximum changes. It shifts outward from its start by the
        // maximum's width, to the right if it starts at positive x and to the left otherwise. A
        // maximum of 0 hides it.
        if (maxShowValue != maxMp)
        {
            maxShowValue = maxMp;
            if (maxShowValue == 0)
            {
                uiThumb.gameObject.SetActive(false);
            }
            else
            {
                uiThumb.gameObject.SetActive(true);
            }
            int bgW = unitWidthOfForeground * maxShowValue / VALUE_PER_CELL;
            if (startPosOfThumb.x > 0)
            {
                uiThumb.transform.localPosition = new Vector3(startPosOfThumb.x + bgW, startPosOfThumb.y, startPosOfThumb.z);
            }
            else
            {
                uiThumb.transform.localPosition = new Vector3(startPosOfThumb.x - bgW, startPosOfThumb.y, startPosOfThumb.z);
            }
        }

        curValue = curMp;
        if (now)
        {
            SetCurShow(curMp);
            isChanging = false;
        }
        else
        {
            isChanging = true;
        }
    }
}
