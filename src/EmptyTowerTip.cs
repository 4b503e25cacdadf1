/*
 * Tip panel that shows a fixed role picture on open. Skip closes it and tells the posted panel to
 * get ready to fight; OK only closes it.
 */
using UnityEngine;

public class EmptyTowerTip : UIPanelCtrlBase {
	
    public UITextureCtrl roleImage;

	protected override void _OnOpen(params object[] obj) {
		base._OnOpen(obj);
		
		if (roleImage != null) {
			roleImage.SetTexture(9000044);
		}
	}
    public void OnSkipBtnClicked() {
		CloseClick();
        UIPostedPanel.instance.ReadyToFight();
    }
    public void OnOkBtnClicked() {
		CloseClick();
    }
}
