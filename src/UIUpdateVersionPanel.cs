/*
 * The same persistent confirm dialog as UILogPanel, with its own static instance, plus a scroll
 * view that ShowNotice resets for each message. Awake keeps the dialog across scenes, hides it and
 * binds the buttons. Sure closes before replying and Cancel replies before closing. _OnClose
 * clears the reply names and delegates.
 */
using UnityEngine;

public class UIUpdateVersionPanel : UIPanelCtrlBase {
    private static UIUpdateVersionPanel instance;

    public UILabel logText;

    public UIButton OKBtn;
    public UILabel OKBtnLabel;
    public UIButton CancelBtn;
    public UILabel CancelBtnLabel;

    private GameObject HandleOppObj;

    private string sureFunName;
    private string cancelFunName;

    private handlefunc okFunc;
    private handlefunc cancelfunc;

    public delegate void handlefunc();
    public UIScrollView scrollviewTexture;


    public static UIUpdateVersionPanel GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        GameObject.DontDestroyOnLoad(this.gameObject);

        instance = this;
        instance.gameObject.SetActive(false);
        OKBtn.AddHandleFunction(this.gameObject, "Sure");
        CancelBtn.AddHandleFunction(this.gameObject, "Cancel");
    }

    public void Sure()
    {
        // Copied before CloseClick, so the reply still reaches these targets if closing clears the
        // fields.
        GameObject tempHandleOppObj = HandleOppObj;
        string tempfunName = sureFunName;
        handlefunc tempfunc = okFunc;

        CloseClick();
        if (tempHandleOppObj != null && !string.IsNullOrEmpty(tempfunName))
        {
            tempHandleOppObj.SendMessage(tempfunName);
        }

        if (tempfunc != null)
        {
            tempfunc();
        }
    }

    public void Cancel()
    {
        // Replies go out while the fields are still set, and only then does the panel close.
        if (HandleOppObj != null && !string.IsNullOrEmpty(cancelFunName))
        {
            HandleOppObj.SendMessage(cancelFunName);
        }

        if (cancelfunc != null)
        {
            cancelfunc();
        }

        CloseClick();
    }

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        // Entries are the message, the handle object and the OK and cancel method names. With five
        // or more entries, indexes 4 and 5 give the button labels; otherwise the defaults are
        // used.
        if (obj.Length < 5)
        {
            ShowNotice((string)obj[0], (GameObject)obj[1], (string)obj[2], (string)obj[3], string.Empty, string.Empty);
        }
        else
        {
            ShowNotice((string)obj[0], (GameObject)obj[1], (string)obj[2], (string)obj[3], (string)obj[4], (string)obj[5]);
        }
    }

    protected override void _OnClose()
    {
        base._OnClose();
        okFunc = null;
        cancelfunc = null;
        sureFunName = null;
        cancelFunName = null;
    }

    public void ShowNotice(string info, GameObject HandleObj, string OkFuncName, string CancelFuncName, string oKButtonLabelText = "", string cancelButtonText = "")
    {
        this.gameObject.SetActive(true);
        CancelBtn.gameObject.SetActive(true);
        HandleOppObj = HandleObj;
        logText.text = info;
        // Resets the scroll view so that new text is not shown at the previous scroll offset.
        scrollviewTexture.ResetPosition();
        //如果取消按钮为空，则按钮变成单个按钮
        if (CancelFuncName == string.Empty)
        {
            this.SetType(ENoticPanelType.SingleBtn);
        }
        else
        {
            this.SetType(ENoticPanelType.DoubleBtn);
        }
        sureFunName = OkFuncName;
        cancelFunName = CancelFuncName;

        //按钮文本设置默认值，若有设置则设置为设置的文本
        OKBtnLabel.text = string.IsNullOrEmpty(oKButtonLabelText) ? StormLocalization.GetGULK("Id_General_Ok") : oKButtonLabelText;
        CancelBtnLabel.text = string.IsNullOrEmpty(cancelButtonText) ? StormLocalization.GetGULK("Id_General_Cancel") : cancelButtonText;
    }

    /// <summary>
    /// Both delegates last until _OnClose clears them, so they must be set again for each opening.
    /// </summary>
    public void SetClickFunc(handlefunc okfunc, handlefunc cancelfunc)
    {
        okFunc = okfunc;
        this.cancelfunc = cancelfunc;
    }


    /// <summary>
    /// The single layout centres OK at y -120; the double layout puts Cancel at x -130 and OK at x
    /// 130.
    /// </summary>
    private void SetType(ENoticPanelType p_type)
    {
        if (p_type == ENoticPanelType.SingleBtn)
        {
            OKBtn.transform.localPosition = new Vector3(0, -120, 0);
            CancelBtn.gameObject.SetActive(false);
        }
        else if (p_type == ENoticPanelType.DoubleBtn)
        {
            CancelBtn.gameObject.SetActive(true);
            CancelBtn.transform.localPosition = new Vector3(-130, -120, 0);
            OKBtn.transform.localPosition = new Vector3(130, -120, 0);
        }
    }

   
}
