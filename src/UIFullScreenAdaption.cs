using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif
using ArabicSupport;

/// <summary>
/// ui补全屏适配组件
/// 考虑到fullscreen的顶和底可能切到，不进行上下适配，最差的4:3比例显示的是960*720
/// </summary>
[ExecuteInEditMode]

public class UIFullScreenAdaption : MonoBehaviour
{
    public const float PERFECT_UI_WIDTH = 960.0f;                                              //完美ui宽度
    public const float PERFECT_UI_HEIGHT = 640.0f;                                             //完美ui高度
    public enum EmUIAdaptionType
    {
        pos,                                                                  //位置适配,根据不同的屏幕比例,本组件GameObject的localpos不一样,子节点相对自己的位置不变,修改本组件的值表示相对于当前ui宽度的百分比
        size,                                                                 //尺寸适配
        both,                                                                 //位置和尺寸同时适配
    }
    public EmUIAdaptionType adaptionType;                                     //适配类型

    public float percentPos4_3;                                                //4:3屏幕比例适配百分比
    public float percentPos3_2;                                                //3:2屏幕比例适配百分比
    public float percentPos16_9;                                               //16:9屏幕比例适配百分比
    public float width4_3;                                                     //4:3屏幕比例对应的宽度值
    public float width3_2;                                                     //3:2屏幕比例对应的宽度值
    public float width16_9;                                                    //16：9屏幕比例对应的宽度值

    private float curScreenRatio = 1.5f;                                       //当前屏幕比例
    private float calWidth;                                                    //根据比例计算出的新ui宽度值
    private float curPercentPos;                                               //根据比例计算出的当前的位置百分比
    private UIWidget widget;                                                   //本组件的ui控件

    void Start()
    {
        UICamera.onScreenResize += OnScreenSizeChanged;
        widget = gameObject.GetComponent<UIWidget>();
        DoAdaption();
    }

    void OnDestroy()
    {
        UICamera.onScreenResize -= OnScreenSizeChanged;
    }

    void OnScreenSizeChanged()
    {
        DoAdaption();
    }

    private void DoAdaption()
    {
        float ratio = (float)Screen.width / (float)Screen.height;
        if (curScreenRatio == ratio)
        {
            return;
        }
        curScreenRatio = ratio;
        if (adaptionType == EmUIAdaptionType.pos)
        {
            PosAdaption(ratio);
        }
        else if (adaptionType == EmUIAdaptionType.size)
        {
            SizeAdaption(ratio);
        }
        else if (adaptionType == EmUIAdaptionType.both)
        {
            PosAdaption(ratio);
            SizeAdaption(ratio);
        }
    }

    private void PosAdaption(float ratio)
    {
        //computing ui width
        if (ratio >= 1.5f)
        {
            //640*1.5==960
            calWidth = PERFECT_UI_HEIGHT * ratio;
        }
        else
        {
            calWidth = PERFECT_UI_WIDTH;
        }
        //computing pos percent
        if (ratio < 1.33333f)
        {
            curPercentPos = percentPos4_3;
        }
        else if (ratio < 1.5f)
        {
            curPercentPos = InterPosByRatio(ratio, 1.33333f, 1.5f, percentPos4_3, percentPos3_2);
        }
        else if (ratio < 1.77777f)
        {
            curPercentPos = InterPosByRatio(ratio, 1.5f, 1.77777f, percentPos3_2, percentPos16_9);
        }
        else
        {
            curPercentPos = percentPos16_9;
        }

        //adapting
        Vector3 newLocalPos = transform.localPosition;
        newLocalPos.x = calWidth * curPercentPos * 0.01f;
        transform.localPosition = newLocalPos;
    }

    private void SizeAdaption(float ratio)
    {
        if (widget == null)
        {
            return;
        }
        if (ratio < 1.33333f)
        {
            widget.width = (int)width4_3;
        }
        else if (ratio < 1.5f)
        {
            widget.width = (int)InterPosByRatio(ratio, 1.33333f, 1.5f, width4_3, width3_2);
        }
        else if (ratio < 1.77777f)
        {
            widget.width = (int)InterPosByRatio(ratio, 1.5f, 1.77777f, width3_2, width16_9);
        }
        else
        {
            widget.width = (int)width16_9;
        }
    }

    /// <summary>
    /// 根据当前比例插值计算当前坐标
    /// </summary>
    private float InterPosByRatio(float curRatio, float ratioA, float ratioB, float posA, float posB)
    {
        float weight = (curRatio - ratioA) / (ratioB - ratioA);
        return posA + (posB - posA) * weight;
    }
}
