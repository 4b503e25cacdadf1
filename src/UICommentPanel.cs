/*
 * Shows an OK/Cancel prompt; both buttons close the panel. OK asks the current platform controller
 * for a comment URL, and when it is non-empty, opens it and requests the comment reward.
 */
using UnityEngine;

public class UICommentPanel : UIPanelCtrlBase
{
    public UIEventListener OkBtn;

    public UIEventListener CancelBtn;

    void Awake()
    {
    }
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        // Handlers are assigned rather than added, so reopening the panel does not stack them.
        OkBtn.onClick = OkBtnClick;

        CancelBtn.onClick = CancelBtnClick;
    }

    void CancelBtnClick(GameObject go)
    {
        CloseClick();
    }

    void OkBtnClick(GameObject go)
    {
        string url = string.Empty;
        BasePlatform controller = PlatformManager.GetInstance().GetCurrentPlatformController();
        if (null == controller)
        {
            url = string.Empty;
        }
        else
        {
            url = controller.GetCommentUrlInDiffSDK();
        }

        if (!string.IsNullOrEmpty(url))
        {
            Application.OpenURL(url);

            SystemCGMessage.CG_Commentary_Reward();
        }
        CloseClick();
    }

    protected override void _OnClose()
    {
        base._OnClose();
    }
}
