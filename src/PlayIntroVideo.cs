/*
 * Plays the intro video on start, then loads the "Game" scene when it ends.
 */
using UnityEngine;


public class PlayIntroVideo : MonoBehaviour {
	void Start () {
        VideoPlayer.PlayIntroVideo(new VoidDelegate(OnIntroVideoPlayEnd));
	}

    void OnIntroVideoPlayEnd() 
    {
        Application.LoadLevel("Game");
    }
}
