// Replaces the NGUI plug-in's UIEventTrigger: runs its onPress delegates when its object is pressed
// and its onRelease delegates when the press ends (a prefab's hold-to-repeat buttons).
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();

	void OnPress(bool pressed)
	{
		EventDelegate.Execute(pressed ? onPress : onRelease);
	}
}
