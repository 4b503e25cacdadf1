/*
 * Forwards UI input messages received on this object (press, release, click and drag events) to
 * msgReceiver as the matching OnClickArea calls.
 */
using UnityEngine;

public class GuideUIEventTrigger : MonoBehaviour
{
	public GameObject msgReceiver;

	void OnPress( bool pressed )
	{
		if( pressed )
			msgReceiver.SendMessage( "OnClickAreaPress" );
		else
			msgReceiver.SendMessage( "OnClickAreaRelease" );
	}

	void OnClick()
	{
		msgReceiver.SendMessage( "OnClickAreaClick" );
	}

	void OnDragStart()
	{
		msgReceiver.SendMessage( "OnClickAreaDragStart" );
	}

	void OnDragEnd()
	{
		msgReceiver.SendMessage( "OnClickAreaDragEnd" );
	}

	void OnDrag( Vector2 delta )
	{
		msgReceiver.SendMessage( "OnClickAreaDrag", delta );
	}
}
