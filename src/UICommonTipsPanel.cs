/*
 * Opens a tip bubble at a given world position and stretches its background to fit the text plus
 * fixed margins. It then shifts the bubble so all of it stays inside the visible UI area; clicking
 * it closes the panel.
 */
using UnityEngine;

public class UICommonTipsPanel : UIPanelCtrlBase
{
    //固定的云朵大小偏移
    public int tipTextUpMargin;     //云朵高度偏移
    public int tipTextDownMargin;

    //动态调整的组件
    public UILabel textLable;       //提示文本
    public UISprite bgSprite;       //背景

    protected override void _OnOpen(params object[] obj)
    {
        // Expects obj[0] as the text and obj[1] as a Vector3 world position; with fewer arguments
        // nothing changes.
        if(obj.Length >= 2)
        {
            textLable.text = obj[0] as string;
            Vector3 pursePos = (Vector3)obj[1];
            MofifyPosition(pursePos);
        }
    }

    //调整位置
    private void MofifyPosition(Vector3 position)
    {
        transform.position = position;
        Vector2 textSize = textLable.localSize;
        bgSprite.height = (int)(textSize.y + tipTextUpMargin + tipTextDownMargin);

        //设置文本位置
        Vector3 txtPos = Vector3.zero;
        // Places the text's y at half the background height minus the top margin, measured down
        // from the bubble's top edge when its centre is the panel origin.
        txtPos.y = (bgSprite.height >> 1) - tipTextUpMargin;
        textLable.transform.localPosition = txtPos;

        //设置边界
        UIRoot ngUIRoot = UIRoot.list[0];
        int screenHeight = ngUIRoot.activeHeight;
        // Visible width in UIRoot units; e.g. activeHeight 720 on a 1920 x 1080 screen gives 720 *
        // 1920 / 1080 = 1280, so x runs from -640 to 640.
        int screenWidth = ((ngUIRoot.activeHeight * Screen.width) / Screen.height);
        int screenRight = screenWidth >> 1;
        int screenLeft = -screenRight;
        int screenTop = screenHeight >> 1;
        int screenBottom = -screenTop;
        Vector3 myPos = transform.localPosition;
        int edgeRight = (bgSprite.width >> 1) + (int)myPos.x;
        int edgeLeft = edgeRight - bgSprite.width;
        int edgeTop = (bgSprite.height >> 1) + (int)myPos.y;  
        int edgeBottom = edgeTop - bgSprite.height;           

        int xOffset = 0;
        // E.g. a bubble 300 wide at x 550 has its right edge at 700, past 640, so it moves left by
        // 60.
        if (edgeRight > screenRight)
        {
            xOffset = screenRight - edgeRight;
        }
        // Checked after the right edge, so this shift wins when the bubble is wider than the
        // screen.
        if (edgeLeft < screenLeft)
        {
            xOffset = screenLeft - edgeLeft;
        }

        int yOffset = 0;
        if (edgeTop > screenTop)
        {
            yOffset = screenTop - edgeTop;
        }
        if (edgeBottom < screenBottom)
        {
            yOffset = screenBottom - edgeBottom;
        }

        myPos.x += xOffset;
        myPos.y += yOffset;
        transform.localPosition = myPos;
    }

    #region 事件回调
    void OnClick()
    {
        this.CloseClick();
    }
    #endregion
}
