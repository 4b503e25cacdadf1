/*
 * Per-entry data of the list: cell size, position, selection flag and the control currently bound
 * to it, which receives selection changes.
 */
using UnityEngine;

public class UISuperListItemInfo
{
	public float cellWidth = 0.0f;
	public float cellHeight = 0.0f;

	public Vector3 cellPosition = Vector3.zero;

	private bool isSelected = false;
	private UISuperListItemCtrl itemCtrl = null;

	public void Attach( UISuperListItemCtrl ctrl ) {
		itemCtrl = ctrl;
		if( itemCtrl != null ) {
			itemCtrl.Select(isSelected);
		}
	}

	/// <summary>
	/// Clears only when ctrl matches, so a stale control cannot unbind a newer one.
	/// </summary>
	public void Detach( UISuperListItemCtrl ctrl) {
		if( itemCtrl == ctrl ) {
			itemCtrl = null;
		}
	}

	public void Select( bool sel ) {
		isSelected = sel;
		if( itemCtrl != null ) {
			itemCtrl.Select(isSelected);
		}
	}

	public void Reset() {
		cellPosition = Vector3.zero;
		isSelected = false;
		itemCtrl = null;
	}
}
