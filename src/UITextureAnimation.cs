using UnityEngine;

/// <summary>
/// Simple texture animation.
/// </summary>

public class UITextureAnimation : MonoBehaviour
{
	/// <summary>
	/// Whether the animation will ignore time scale.
	/// </summary>

	public bool ignoreTimeScale = true;

	/// <summary>
	/// Whether the animation will loop.
	/// </summary>

	public bool loop = true;

	// Textures to animate between
	public Texture[] frames;


	/// <summary>
	/// The sign sets the direction: negative plays backwards, and 0 holds the current frame.
	/// </summary>
	[SerializeField] protected int framerate = 10;

	UITexture mNguiTexture;
	int mIndex = 0;
	float mUpdate = 0f;

	/// <summary>
	/// Is the animation still playing?
	/// </summary>

	public bool isPlaying { get { return enabled; } }

	/// <summary>
	/// Animation framerate, in frames per second.
	/// </summary>

	public int framesPerSecond { get { return framerate; } set { framerate = value; } }

	/// <summary>
	/// Start playing the animation.
	/// </summary>

	public void Play ()
	{
		gameObject.SetActive(true);
		if (frames != null && frames.Length > 0)
		{
			// A paused non-looping animation sitting on its last frame is rewound, so Play starts
			// it over instead of ending at once.
			if (!enabled && !loop)
			{
				int targetIndex = framerate > 0 ? (mIndex + 1) : (mIndex - 1);
				if (targetIndex < 0 || targetIndex >= frames.Length)
				{
					mIndex = framerate < 0 ? frames.Length - 1 : 0;
				}
			}
			enabled = true;
			UpdateSprite();
		}
	}

	/// <summary>
	/// Pause the animation.
	/// </summary>

	public void Pause () { enabled = false; }

	/// <summary>
	/// Reset the animation to the beginning.
	/// </summary>

	public void ResetToBeginning ()
	{
		mIndex = framerate < 0 ? frames.Length - 1 : 0;
		UpdateSprite();
	}

	void Update ()
	{
		if (frames == null || frames.Length == 0) enabled = false;
		else if (framerate != 0)
		{
			float time = ignoreTimeScale ? RealTime.time : UnityEngine.Time.time;

			// mUpdate is the time the next frame is due. At most one frame advances per Update,
			// even when several are overdue.
			if (mUpdate < time)
			{
				mUpdate = time;
				int targetIndex = framerate > 0 ? (mIndex + 1) : (mIndex - 1);
				if (!loop)
				{
					if (targetIndex < 0 || targetIndex >= frames.Length)
					{
						// Without loop, reaching either end hides the whole GameObject, not only
						// this component.
						gameObject.SetActive(false);
						enabled = false;
						return;
					}
				}
				// Wraps the index into 0..Length-1 when looping.
				mIndex = NGUIMath.RepeatIndex(targetIndex, frames.Length);
				
				UpdateSprite();
			}
		}
	}

	void UpdateSprite()
	{
		if (mNguiTexture == null)
		{
			mNguiTexture = GetComponent<UITexture>();
			
			if (mNguiTexture == null)
			{
				enabled = false;
				return;
			}
		}

		float time = ignoreTimeScale ? RealTime.time : UnityEngine.Time.time;
		// Schedules the next frame. Example: 10 fps means 0.1 s later.
		if (framerate != 0) mUpdate = time + Mathf.Abs(1f / framerate);

		if (mNguiTexture != null)
		{
			mNguiTexture.mainTexture = frames[mIndex];
		}
	}
}
