/*
 * Sets the frame rate to 60 on wake, adds up elapsed time each frame, and loads the scene named by
 * levelToLoad once m_fadeTime has passed. isPlay keeps that load from being requested again on
 * later frames.
 */
using UnityEngine;

public class LHSplashScreens : MonoBehaviour {
	public string levelToLoad;
	
	public float m_fadeTime;
	private float m_curTime;
	
	private bool isPlay;
	void Awake()
	{
		Application.targetFrameRate = 60;
	}
	
	// Use this for initialization
	void Start () 
	{
		m_curTime = 0;
		isPlay = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		m_curTime += Time.deltaTime;
		if( isPlay && m_curTime > m_fadeTime )
		{
			// This runs on the first frame where the elapsed time exceeds m_fadeTime. With
			// m_fadeTime at 0, that is the first Update.
			Application.LoadLevel(levelToLoad);
			isPlay = false;
		}
	}
	
	void DrawQuad(Rect position, Color color)
    {
        Texture2D texture = new Texture2D(1, 1);
        texture.SetPixel(0, 0, color);
        texture.Apply();
        GUI.skin.box.normal.background = texture;
        GUI.Box(position, GUIContent.none);
    }	
}
