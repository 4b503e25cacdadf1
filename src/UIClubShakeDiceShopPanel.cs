/*
 * Opens and closes its single shop tab with the panel and gives both role textures, normal and
 * gray, the same texture id when they are assigned.
 */
using UnityEngine;

public class UIClubShakeDiceShopPanel : UIPanelCtrlBase
{
    public UIShopTab tab1;

    public UITextureCtrl roleImage;
    public UITextureCtrl roleImage_Gray;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        tab1.OnOpen();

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
}
