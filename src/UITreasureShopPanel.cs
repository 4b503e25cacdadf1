/*
 * Wraps a single tab in a panel. It opens the tab with the panel's arguments, sets the same
 * texture on both role images when they are assigned, and closes the tab after the base close.
 */
using UnityEngine;

public class UITreasureShopPanel : UIPanelCtrlBase
{
    public UIShopTab tab1;
    public UITextureCtrl roleImage;
    public UITextureCtrl roleImage_Gray;

    public UITreasureShopPanel()
	{
	}
	
	protected override void _OnOpen (params object[] obj)
	{
		base._OnOpen (obj);
		
		tab1.OnOpen (obj);

        if (roleImage != null)
        {
            roleImage.SetTexture(9000004);
        }
        if (roleImage_Gray != null)
        {
            roleImage_Gray.SetTexture(9000004);
        }
    }
	
	protected override void _OnClose ()
	{
		base._OnClose ();
		tab1.OnClose ();
	}
}
