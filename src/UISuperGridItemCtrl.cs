/*
 * Base component for each pooled grid cell: UISuperGrid.SetData writes its bound data index and
 * cell size, and NGUI click or press events are forwarded by SendMessage to a handler object,
 * naming the method and passing this component. SetInfo and SetSelectedState are empty virtual
 * hooks for subclasses.
 */
using UnityEngine;

public class UISuperGridItemCtrl : MonoBehaviour 
{
	public int nDataIndex = 0;
	public float cellWidth = 0;
	public float cellHeight = 0;

    public GameObject handleObject = null;

	public string pressFunctionName = null;
	public string clickFunctionName = null;

	/// <summary>
	/// Keeps only one of the two names; setting one clears the other.
	/// </summary>
	public void SetCallback(GameObject handle, string fun = null, bool isClickFun = true )
	{
		handleObject = handle;
		if( isClickFun )
		{
			clickFunctionName = fun;
			pressFunctionName = null;
		}
		else
		{
			clickFunctionName = null; 
			pressFunctionName = fun;
		}
	}

	public virtual void OnClick()
    {
		if( handleObject != null && clickFunctionName != null )
        {
			handleObject.SendMessage( clickFunctionName, this, SendMessageOptions.DontRequireReceiver );
        }
    }


      // <summary>
      // EventListener重载方法
      // </summary>
    public virtual void OnPress( bool pressed )
    {
		// Sent on both press and release; the handler is not told which.
		if( handleObject != null && pressFunctionName != null )
        {
			handleObject.SendMessage( pressFunctionName, this, SendMessageOptions.DontRequireReceiver );
        }
    }
	public virtual void SetInfo( UISuperGridItemInfo data )
    {
    }
	public virtual void SetSelectedState( bool tf )
    {

    }
}
