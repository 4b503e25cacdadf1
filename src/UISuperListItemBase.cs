/*
 * MonoBehaviour holding a data index, cell size and position, and a click callback that sends a
 * message to handleObject, passing this component.
 */
using UnityEngine;

public class UISuperListItemBase : MonoBehaviour
{
	public int dataIndex = -1;

	public float cellWidth = 0.0f;
	public float cellHeight = 0.0f;

	public Vector3 cellPosition;

	/*---- Callback ----*/
	public GameObject handleObject = null;
	public object clickFunctionName = null;

	public void SetCallback( GameObject handle, object clickFunc ) {
		handleObject = handle;
		clickFunctionName = clickFunc;
	}

	public virtual void OnClick() {
		if ( handleObject != null && clickFunctionName != null ) {
			// clickFunctionName is cast to string, so it must hold the method name.
			handleObject.SendMessage( (string)clickFunctionName, this, SendMessageOptions.DontRequireReceiver );
		}
	}
	public virtual void InitData( int index ) {
		dataIndex = index;
	}
}
