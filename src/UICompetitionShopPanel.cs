/*
 * Panel that opens and closes its shop tab together with itself, passing on the open arguments,
 * and sets both optional role textures, normal and grey, to the same texture id.
 */
using UnityEngine;

public class UICompetitionShopPanel : UIPanelCtrlBase
{
	public UIShopTab tab1;	
	public UITextureCtrl roleImage;
	public UITextureCtrl roleImage_Gray;

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);
		tab1.OnOpen(obj);
		if (roleImage !=null)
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
