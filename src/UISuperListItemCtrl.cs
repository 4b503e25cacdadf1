/*
 * Reusable list control bound to one UISuperListItemInfo at a time; it is shown or hidden by
 * activating its object and forwards clicks to a named method on handleObject.
 */
using UnityEngine;

public class UISuperListItemCtrl : MonoBehaviour
{
	public int infoIndex = -1;
	public UISuperListItemInfo itemInfo = null;

	/*---- Callback ----*/
	public GameObject handleObject = null;
	public object clickFunctionName = null;

	public void SetCallback( GameObject handle, object clickFunc ) {
		handleObject = handle;
		clickFunctionName = clickFunc;
	}

	public void Show( bool show ) {
		gameObject.SetActive( show );
	}

	public virtual void OnClick() {
		if ( handleObject != null && clickFunctionName != null ) {
			handleObject.SendMessage( (string)clickFunctionName, this, SendMessageOptions.DontRequireReceiver );
		}
	}

	/// <summary>
	/// Detaches from the previous info first, so it no longer drives this reused control; Attach
	/// then applies the new info's selection state.
	/// </summary>
	public virtual void InitCtrl(int index, UISuperListItemInfo info) {
		infoIndex = index;
		if ( itemInfo != null ) {
			itemInfo.Detach ( this );
		}
		itemInfo = info;
		if ( itemInfo != null ) {
			itemInfo.Attach ( this );
		}
	}

	public virtual void Select(bool sel ) {
	}
}
