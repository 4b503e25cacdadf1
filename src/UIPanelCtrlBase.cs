using UnityEngine;

public class UIPanelCtrlBase : MonoBehaviour
{
    [HideInInspector]
    public string _panelID;
    public bool isFullscreen;
    [HideInInspector]
    public UIPanelManagerBase uimgr;

    private const int CLOSE_WARNING_FRAME_COUNT = 3;
    private int closeWarningFrameCount;
    public int _nLayer = 1;
    public UIButton _CloseBtn;
    public GuideMountPointCtrl[] guideMountPointArray;

    public bool isUIActive { get { return MUtils.IsActive(this.transform); } }

    public virtual void CloseClick()
    {
        uimgr.ClosePanel(_panelID, false);
    }

    virtual protected void _OnOpen(params object[] obj)
    {
    }

    virtual protected void _OnClose()
    {
    }

    virtual protected void _OnPause()
    {
    }

    virtual protected void _OnResume()
    {
    }

    public virtual void ClearLogicRef()
    {
    }

    public void OnFastHide()
    {
        if (this.guideMountPointArray != null)
        {
            foreach (var cur in guideMountPointArray)
            {
                cur.OnFastHide();
            }
        }
    }

    public void OnFastShow()
    {
        if (this.guideMountPointArray != null)
        {
            foreach (var cur in guideMountPointArray)
            {
                cur.OnFastShow();
            }
        }
    }

    public virtual void OnDestroy()
    {
        _OnPause();
        _OnClose();
    }

#if UNITY_EDITOR

    void OnDrawGizmos()
    {
        UIPanelCtrlBase[] pcs = gameObject.GetComponents<UIPanelCtrlBase>();
        if (pcs.Length > 1)
        {
            Debug.LogError(string.Format("there is {0} UIPanelCtrlBase inherted class on gameobject [{1}]", pcs.Length, gameObject.name));
        }
    }

#endif

    public void OpenPanelFromManager(params object[] obj)
    {
        if (!this.gameObject.activeInHierarchy)
        {
            this.gameObject.SetActive(true);
        }
        MUtils.SetActive(this.transform, true);
        UIPanel uIPanel = this.gameObject.GetComponent<UIPanel>();
        if (uIPanel != null)
        {
            uIPanel.depth = this._nLayer * 10;
        }
        if (this._CloseBtn != null)
        {
            EventDelegate ed = new EventDelegate(this, "CloseClick");
            if (!this._CloseBtn.onClick.Contains(ed))
            {
                this._CloseBtn.onClick.Add(ed);
            }
        }
        closeWarningFrameCount = Time.frameCount + CLOSE_WARNING_FRAME_COUNT;
        this._OnOpen(obj);
        this._OnResume();
    }

    public void ClosePanelFromManager(bool isDestroy = false)
    {
        if (closeWarningFrameCount >= Time.frameCount)
        {
            Debug.LogWarning("Close panel too fast since opening panel: " + this._panelID);
        }
        MUtils.SetActive(this.transform, false);
        this._OnPause();
        this._OnClose();
        if (isDestroy)
        {
            this.uimgr.RemovePanelFromMap(this);
            Resources.UnloadUnusedAssets();
        }
    }

    public void HidePanelFromManager()
    {
        MUtils.SetActive(this.transform, false);
        this._OnPause();
    }

    public void ShowPanelFromManager()
    {
        MUtils.SetActive(this.transform, true);
        this._OnResume();
    }
}
