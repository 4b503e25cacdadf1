/*
 * Lays out a carousel of EnhanceShowModel objects on a circle of radius r and animates turns
 * between them. Start numbers each model and calls ReSetPosition, which sets the rotation offset
 * curRotate and places every model through SetPosition. Roate records a start angle and sets
 * isRoating, and each following Update eases curRotate along rotateCurve over rotateTime before
 * calling SetPosition again. SetPosition also writes each model's current polar angle into
 * polarlist, which Roate reads to decide the turn direction. OnFrontModelChanged reports the
 * centered model to LevelManagerWarhighest and switches the selection effects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class EnhanceShow : UnityEngine.MonoBehaviour
{
	public const float ROTATE_ANGLE = 51.42857f;

	public List<EnhanceShowModel> modelList = new List<EnhanceShowModel>();

	public float perspectiveFactor;

	public AnimationCurve rotateCurve;

	public float r = 2000.0f;

	public List<float> polarlist = new List<float>();

	public float rotateTime = 1f;

	private float curRotate;

	private float rotateAngle;

	private float roateStartAngle;

	private bool isRoating;

	private float timer;

	private int centerModelIndex;

	public static EnhanceShow instance;

	private void Awake()
	{
		// Other code reaches the carousel through this static field, and OnDestroy clears it.
		EnhanceShow.instance = this;
	}

	private void OnDestroy()
	{
		EnhanceShow.instance = null;
	}

	private void Start()
	{
		for (int i = 0; i < this.modelList.Count; i++)
		{
			this.modelList[i].index = i;
		}
		this.ReSetPosition(0);
	}

	private void Update()
	{
		if (!this.isRoating)
		{
			return;
		}
		// Caps the step at 0.05 s, so one long frame moves the animation at most 0.05 s forward.
		float step = 0.05f;
		if (UnityEngine.Time.deltaTime < 0.05f)
		{
			step = UnityEngine.Time.deltaTime;
		}
		this.timer += step;
		if (this.timer >= this.rotateTime)
		{
			// Once time runs out, the exact target angle is used, so the easing curve cannot leave
			// the carousel slightly off.
			this.curRotate = this.roateStartAngle + this.rotateAngle;
		}
		else
		{
			this.curRotate = this.roateStartAngle + this.rotateCurve.Evaluate(this.timer / this.rotateTime) * this.rotateAngle;
		}
		// Wraps by one turn only, so curRotate stays in [0, 360) as long as start plus turn stays
		// within one turn either side.
		if (this.curRotate >= 360f)
		{
			this.curRotate -= 360f;
		}
		if (this.curRotate < 0f)
		{
			this.curRotate += 360f;
		}
		this.SetPosition();
		// isRoating is cleared after SetPosition, so the final positions are drawn before Roate
		// accepts a new turn.
		if (this.timer >= this.rotateTime)
		{
			this.isRoating = false;
		}
	}

	private void SetPosition()
	{
		int count = this.modelList.Count;
		// Model 0 starts at 270 degrees plus curRotate, and each following model sits 360/count
		// further on. angle is in degrees and radians is the same angle in radians.
		float angle = 270f + this.curRotate;
		float step = 360f / (float)count;
		float radians = angle * Mathf.Deg2Rad;
		float radianStep = 6.28318548f / (float)count;
		for (int i = 0; i < count; i++)
		{
			// A single wrap per model keeps angle and radians in [0, 360) and its radian match,
			// since each step adds less than a full turn.
			if (angle >= 360f)
			{
				angle -= 360f;
				radians -= 6.28318548f;
			}
			else if (angle < 0f)
			{
				angle += 360f;
				radians += 6.28318548f;
			}
			// polarlist grows on the first pass and is then overwritten in place, so index i
			// always holds model i's angle.
			if (this.polarlist.Count > i)
			{
				this.polarlist[i] = angle;
			}
			else
			{
				this.polarlist.Add(angle);
			}
			Transform myTrans = this.modelList[i].myTrans;
			myTrans.localPosition = new Vector3(this.r * Mathf.Cos(radians), 0f, this.r * Mathf.Sin(radians));
			myTrans.localEulerAngles = new Vector3(0f, 180f, 0f);
			float scale = Mathf.Sin(angle * Mathf.Deg2Rad);
			// sin runs from -1 to 1, so scale runs from 1 to 1 - perspectiveFactor; with
			// perspectiveFactor 0.4, angle 270 gives 1 and angle 90 gives 1 - 1 * 0.4 = 0.6.
			scale = 1f - (scale + 1f) * 0.5f * this.perspectiveFactor;
			myTrans.localScale = new Vector3(scale, scale, scale);
			angle += step;
			radians += radianStep;
		}
	}

	public void ReSetPosition(int _centerModelIndex = 0)
	{
		this.polarlist.Clear();
		this.isRoating = false;
		// The offset is negative for positive indexes; for example, index 1 gives -51.42857, so
		// model 0 is placed at 270 - 51.42857 = 218.57143 degrees.
		this.curRotate = (float)_centerModelIndex * -51.42857f;
		this.centerModelIndex = _centerModelIndex;
		this.SetPosition();
		this.OnFrontModelChanged();
	}

	private EnhanceShow.RotatePoint GetNearestRotate(float rotate)
	{
		List<EnhanceShow.RotatePoint> list = new List<EnhanceShow.RotatePoint>();
		for (int i = 0; i < this.polarlist.Count; i++)
		{
			EnhanceShow.RotatePoint item;
			item.index = i;
			float offset = this.polarlist[i] - rotate;
			item.signal = ((offset <= 0f) ? -1 : 1);
			item.length = Mathf.Abs(offset);
			list.Add(item);
		}
		// Sorted by distance ascending, so list[0] is the closest polar angle; an empty polarlist
		// makes list[0] throw.
		list.Sort(new Comparison<EnhanceShow.RotatePoint>(EnhanceShow.RotatePoint.Comparer));
		return list[0];
	}

	public void Roate(bool isLeft, int index)
	{
		if (this.isRoating)
		{
			return;
		}
		float polar = this.polarlist[index];
		// For models whose polar angle is in [180, 360), the swipe direction is reversed before it
		// sets the turn.
		if (180f <= polar && polar < 360f)
		{
			isLeft = !isLeft;
		}
		if (isLeft)
		{
			this.rotateAngle = 51.42857f;
			if (this.centerModelIndex == 0)
			{
				this.centerModelIndex = this.modelList.Count - 1;
			}
			else
			{
				this.centerModelIndex--;
			}
		}
		else
		{
			this.rotateAngle = -51.42857f;
			if (this.centerModelIndex == this.modelList.Count - 1)
			{
				this.centerModelIndex = 0;
			}
			else
			{
				this.centerModelIndex++;
			}
		}
		// The selection changes before the animation starts, so LevelManagerWarhighest learns the
		// new center at once.
		this.OnFrontModelChanged();
		this.roateStartAngle = this.curRotate;
		this.isRoating = true;
		this.timer = 0f;
	}

	public void OnFrontModelChanged()
	{
		LevelManagerWarhighest.instance.SelectedOnLevel(this.centerModelIndex);
		for (int i = 0; i < this.modelList.Count; i++)
		{
			this.modelList[i].SetSelectedState(i == this.centerModelIndex);
		}
	}

	private struct RotatePoint
	{
		public int index;

		public int signal;

		public float length;

		public static int Comparer(EnhanceShow.RotatePoint a, EnhanceShow.RotatePoint b)
		{
			return a.length.CompareTo(b.length);
		}
	}
}
