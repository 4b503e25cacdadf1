/*
 * A panel that shows a fixed texture when it opens, if one is assigned. A click on the picture
 * opens a web page and then closes the panel.
 */
using UnityEngine;

public class UIADPanel : UIPanelCtrlBase {

	public UITextureCtrl adPic;

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);
		if (adPic != null)
		{
			adPic.SetTexture(9600001);
		}
	}

	protected override void _OnClose()
	{
		base._OnClose();
	}

	public void OnClick()
	{
		CloseClick();
	}

	public void OnPicClick()
	{
		Debug.Log("OnPicClick");
		Application.OpenURL("https://shop.example/");
		// The panel closes through the same path as the plain close click.
		CloseClick();
	}

}
