/*
 * Drives a building's outline and press feedback. Press and click go to the level manager. Club
 * buildings, whose enum value is 100 or more, play their Animation on press. Other buildings show
 * the outline while pressed and hide it 0.1 s after release. Clicks reach the manager after a 0.2
 * s delay.
 */
using UnityEngine;

public class IrregularObject : UnityEngine.MonoBehaviour
{
	public EmBuildingName buldingName;

	public int functionID;

	public Transform buildingObject;

	private Material[] _meshRenderMats;

	private Animation _myAnimation;

	public Material[] meshRenderMats
	{
		get
		{
			if (this._meshRenderMats != null)
			{
				return this._meshRenderMats;
			}
			// The renderers are read once and cached, so renderers added to the hierarchy later
			// are never outlined.
			MeshRenderer[] componentsInChildren = base.GetComponentsInChildren<MeshRenderer>();
			this._meshRenderMats = new Material[componentsInChildren.Length];
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				// Renderer.material gives each renderer its own material instance, so setting
				// _ShowOutline affects only this building.
				this._meshRenderMats[i] = componentsInChildren[i].material;
			}
			return this._meshRenderMats;
		}
	}

	private Animation myAnimation
	{
		get
		{
			if (this._myAnimation == null)
			{
				this._myAnimation = base.GetComponent<Animation>();
			}
			return this._myAnimation;
		}
	}

	public bool isClubBuilding
	{
		get
		{
			return (int)this.buldingName >= 100;
		}
	}

	public void SetBorder(float v)
	{
		if (this.meshRenderMats != null)
		{
			for (int i = 0; i < this.meshRenderMats.Length; i++)
			{
				this.meshRenderMats[i].SetFloat("_ShowOutline", v);
			}
		}
		if (this.buildingObject == null)
		{
			UnityEngine.Debug.Log(this.buldingName + ", buildingObject is null");
		}
	}

	private void HideBorder()
	{
		this.SetBorder(0f);
	}

	public void OnPressEvent(bool tf)
	{
		Main.GetLevelManager().OnBuildingPress(this, tf);
		if (this.isClubBuilding)
		{
			if (tf)
			{
				this.myAnimation.Play();
			}
		}
		else if (tf)
		{
			this.SetBorder(1f);
		}
		else
		{
			// Hiding is delayed by 0.1 s, so the outline stays briefly visible after release.
			base.Invoke("HideBorder", 0.1f);
		}
	}

	public void OnDragEndEvent()
	{
		if (!this.isClubBuilding)
		{
			this.SetBorder(0f);
		}
	}

	public void OnClick()
	{
		base.Invoke("OnFunClick", 0.2f);
	}

	private void OnFunClick()
	{
		Main.GetLevelManager().OnBuildingClick();
	}

	public void SetLockStatus(bool isLock)
	{
	}

	private void OnDrawGizmos()
	{
		Gizmos.color = new Color(1f, 0f, 0f, 0.3f);
		Matrix4x4 matrix = default(Matrix4x4);
		matrix.SetTRS(base.transform.position, Quaternion.Euler(45f, 0f, 0f), base.transform.lossyScale);
		Gizmos.matrix = matrix;
		Gizmos.DrawWireCube(Vector3.zero, Vector3.one);
	}
}
