/*
 * Plays the configured sound on click; an audioID of zero or below plays nothing.
 */
using UnityEngine;

public class UIAudioCtrl : MonoBehaviour {
	public int audioID;

	void OnClick () 
	{
		if (audioID > 0)
		{
			AudioMgr.PlaySound(audioID);
		}
	}
}
