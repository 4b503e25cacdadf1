/*
 * Acts as one carousel item: it spins its stage each frame, passes clicks to
 * LevelManagerWarhighest, and turns quick horizontal swipes into Roate calls on its EnhanceShow.
 * index is set by EnhanceShow.Start.
 */
using UnityEngine;

public class EnhanceShowModel : UnityEngine.MonoBehaviour
{
	public const float SLIDE_TIME_THRESHOLD = 0.3f;

	public const float SLIDE_ANGLE_THRESHOLD = 0.9f;

	public EnhanceShow enhanceShow;

	public float stageRotateSpeed;

	public Transform stageTrans;

	public UIParticleEffect selectedEffect;

	[HideInInspector]
	public int index;

	private Vector3 dragStartPos;

	private float dragStartTime;

	private Transform _Trans;

	public Transform myTrans
	{
		get
		{
			if (this._Trans == null)
			{
				this._Trans = base.transform;
			}
			return this._Trans;
		}
	}

	private void Update()
	{
		float num = 0.05f;
		if (Time.deltaTime < 0.05f)
		{
			num = Time.deltaTime;
		}
		// Rotates about local Z, capping delta at 0.05 s, as EnhanceShow does.
		this.stageTrans.Rotate(new Vector3(0f, 0f, this.stageRotateSpeed * num), Space.Self);
	}

	public void OnMouseClickEvent()
	{
		UnityEngine.Debug.Log("OnMouseClickEvent: " + this.index);
		LevelManagerWarhighest.instance.ClickOneLevel(this.index);
	}

	public void OnDragStartEvent()
	{
		this.dragStartPos = UnityEngine.Input.mousePosition;
		this.dragStartTime = Time.realtimeSinceStartup;
	}

	public void OnDragEvent(Vector2 delta)
	{
	}

	public void OnDragEndEvent()
	{
		Vector2 a = UnityEngine.Input.mousePosition - this.dragStartPos;
		// A swipe counts only if it ends within 0.3 s, moves at least 50 px horizontally and
		// points within the 0.9 dot-product cone; a drag of (100, 20) gives about 0.98, so it is a
		// rightward swipe and calls Roate(false).
		if (Time.realtimeSinceStartup - this.dragStartTime <= 0.3f)
		{
			float num = Vector2.Dot(a.normalized, Vector2.right);
			if (Mathf.Abs(a.x) >= 50f)
			{
				if (num > 0.9f)
				{
					this.enhanceShow.Roate(false, this.index);
				}
				else if (num < -0.9f)
				{
					this.enhanceShow.Roate(true, this.index);
				}
			}
		}
	}

	public void SetSelectedState(bool selected)
	{
		if (selected)
		{
			this.selectedEffect.Play();
		}
		else
		{
			this.selectedEffect.Stop(false);
		}
	}
}
