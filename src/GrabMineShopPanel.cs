/*
 * Opens a shop tab by passing the panel's open arguments to tab1 and closing that same tab on
 * close. It sets both role pictures, where assigned, to the same texture id.
 */
using UnityEngine;

public class GrabMineShopPanel : UIPanelCtrlBase
{

    #region BasicInfo
    public UIShopTab tab1;
    public UITextureCtrl roleImage;
    public UITextureCtrl roleImage_Gray;


    #endregion

    #region BasicMethod

    private void Start()
    {
    }

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        tab1.OnOpen(obj);
        if (roleImage != null)
        {
            roleImage.SetTexture(9000004);
        }
        if (roleImage_Gray != null)
        {
            roleImage_Gray.SetTexture(9000004);
        }
    }

    protected override void _OnClose()
    {
        base._OnClose();
        tab1.OnClose();
    }

    #endregion
}
