/*
 * Instantiates the uiEffect prefab lazily as a child aligned to this object, then plays and stops
 * its root ParticleSystem together with any UIParticleEffectHide components under it, and plays a
 * sound on each Play. A timed Play counts down in Update and ends in Stop(true), which fires the
 * end callback at most once. UpdateLayerWidget points every ParticleLayerControl under this object
 * at the assigned widget. UIParticleEffectHide plays its own ParticleSystem and deactivates its
 * GameObject after delayHideTime seconds.
 */
using UnityEngine;



public class UIParticleEffect : MonoBehaviour
{
	public bool loadOnStart;
	public GameObject uiEffect;
	public bool isDefaultPlay;

	private GameObject particle;
	private ParticleSystem ps;
	/// <summary>
	/// Collected only when the prefab root has a ParticleSystem, and read only inside the ps !=
	/// null branches.
	/// </summary>
	private UIParticleEffectHide[] particleHide;

	private UIWidget layerWidget;

	public int audioID;

	/// <summary>
	/// isPlay is true only between Play(time, endFunc) and the next Stop; playTime holds the
	/// seconds left in that run.
	/// </summary>
	private bool isPlay;
	private float playTime;
	private CommonDefine.voidfunc playEndFunc;


	void Start()
	{
		if(loadOnStart)
		{
			PerLoad();
			UpdateLayerWidget();
		}

		if(isDefaultPlay)
		{
			Play();
		}
	}


	public void SetLayerWidget(UIWidget widget)
	{
		layerWidget = widget;

		// Before the effect exists only the widget is stored; Init applies it when the first Play
		// loads the effect.
		if(particle == null)
		{
			return;
		}

		
		UpdateLayerWidget();
	}

	public void UpdateLayerWidget()
	{
		if(layerWidget == null)
		{
			return;
		}

		// includeInactive is true, so controls under a deactivated effect also get the widget.
		var pcs = gameObject.GetComponentsInChildren<ParticleLayerControl>(true);
		if(pcs != null)
		{
			for(int i = 0; i < pcs.Length; ++i)
			{
				pcs[i].dependRenderObj = layerWidget;
			}
		}
	}
	#region preLoad
	public void PerLoad()
	{
		// Runs at most once until Clear destroys the instance.
		if(particle == null)
		{
			particle = (GameObject)Instantiate(uiEffect);
			if(particle != null)
			{
				particle.transform.parent = gameObject.transform;
				particle.transform.localScale = Vector3.one;
				particle.transform.localPosition = Vector3.zero;
				particle.transform.localRotation = Quaternion.identity;

				NGUITools.SetLayer(particle, gameObject.layer);

				ps = particle.GetComponent<ParticleSystem>();
				if(ps != null)
				{
					particleHide = ps.GetComponentsInChildren<UIParticleEffectHide>(true);
				}
			}
		}
	}
	#endregion

	private void Init()
	{
		PerLoad();

		UpdateLayerWidget();
	}
	#region 

	void Update()
	{
		if(isPlay)
		{
			// Example: Play(2f, f) sets playTime to 2, and the first frame after which the summed
			// deltaTime reaches 2 calls Stop(true).
			playTime -= Time.deltaTime;
			if(playTime <= 0)
			{
				Stop(true);
			}
		}
	}

	public void Stop(bool callFunc = false)
	{
		StopAnimation();

		// The callback fires only when asked for, when one is set and when a timed run is active,
		// so a plain Stop() drops it and a second Stop does nothing.
		bool invokeFunc = false;
		if(callFunc && playEndFunc != null && isPlay)
		{
			invokeFunc = true;
		}

		isPlay = false;
		// The field is cleared before the call, so a callback that starts a new timed Play keeps
		// its new end function.
		var endFunc = playEndFunc;
		playEndFunc = null;
		if(invokeFunc)
		{
			endFunc();
		}
	}

	public void Play(float time, CommonDefine.voidfunc endFunc)
	{
		isPlay = true;
		playTime = time;
		playEndFunc = endFunc;

		Play();
	}
	
	/// <summary>
	/// The untimed overload leaves isPlay and playTime alone, so a running countdown goes on.
	/// </summary>
	public void Play()
	{
		if(particle == null)
		{
			Init();
		}

		particle.SetActive(true);
		
		if(null != ps)
		{
			// Stopping first makes the effect restart from its beginning even if it is already
			// playing.
			ps.Stop(true);
			ps.Play(true);

			foreach(var ph in particleHide)
			{
				ph.Play();
			}
			
			TDDebug.LogUI("play particle " + Time.time);
		}

		// The sound plays whether or not the prefab has a ParticleSystem.
		AudioMgr.PlaySound(audioID);
	}
	
	
	
	void StopAnimation()
	{
		if(null != ps)
		{
			ps.Stop(true);
			foreach(var ph in particleHide)
			{
				ph.Stop();
			}
		}

		if(particle != null)
		{
			particle.SetActive(false);
		}
	}
	#endregion
	public void Clear()
	{
		if(particle != null)
		{
			GameObject.Destroy(particle);
			particle = null;
		}

		ps = null;
	}
	
}

public class UIParticleEffectHide : MonoBehaviour
{
	private ParticleSystem ps;
	public float delayHideTime = 1;

	void Awake()
	{
		ps = GetComponent<ParticleSystem>();
	}

	public void Play()
	{
		if(null != ps)
		{
			// Reactivates the object in case an earlier HideEffect switched it off.
			gameObject.SetActive(true);
			ps.Play(true);
			
			TDDebug.LogUI("play particle " + Time.time);
		}

		// Scheduled even when there is no ParticleSystem; Stop does not cancel this pending call.
		Invoke("HideEffect", delayHideTime);
	}

	void HideEffect()
	{
		gameObject.SetActive(false);
	}
	
	public void Stop()
	{
		if(null != ps)
		{
			ps.Stop(true);
		}
	}
}
