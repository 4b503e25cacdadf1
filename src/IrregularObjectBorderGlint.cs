/*
 * Makes a building's outline glint. Play looks up the building by function ID, turns on the first
 * child camera of the main camera and moves the building onto the FilterBuilding layer. Update
 * then sets the border from glintCurve over duration. When duration has passed, Update deactivates
 * that camera, restores the layer and clears the border.
 */
using UnityEngine;

public class IrregularObjectBorderGlint : UnityEngine.MonoBehaviour
{
	public float duration;

	public float glintCircle;

	public AnimationCurve glintCurve;

	private bool isPlaying;

	private float timer;

	private IrregularObject irregularObject;

	private int orgBuildingLayer;

	private GameObject buildingFilterCamera;

	private void Update()
	{
		if (!this.isPlaying)
		{
			return;
		}
		this.timer += Time.deltaTime;
		if (this.timer <= this.duration)
		{
			this.irregularObject.SetBorder(this.glintCurve.Evaluate(this.timer / this.duration));
		}
		else
		{
			this.buildingFilterCamera.SetActive(false);
			// Every child gets the root's saved layer, not its own earlier layer.
			MUtils.SetAllChildLayer(this.irregularObject.transform, this.orgBuildingLayer);
			this.irregularObject.SetBorder(0f);
			this.isPlaying = false;
		}
	}

	public bool Play(int functionID)
	{
		if (LevelInfo.instance == null)
		{
			return false;
		}
		this.irregularObject = LevelInfo.instance.GetBuildingByFunctionID(functionID);
		if (this.irregularObject == null)
		{
			return false;
		}
		// The timer resets before the camera checks, and a failed check returns false without
		// starting playback.
		this.timer = 0f;
		Camera mainCamera = this.GetMainCamera();
		if (mainCamera == null)
		{
			UnityEngine.Debug.LogError("Cannt get main camera");
			return false;
		}
		Transform transform = mainCamera.transform;
		Camera camera = null;
		// The filter camera must be the first child of the main camera.
		if (transform.childCount > 0)
		{
			transform = transform.GetChild(0);
			camera = transform.GetComponent<Camera>();
		}
		if (camera == null)
		{
			UnityEngine.Debug.LogError("There is no building filter camera");
			return false;
		}
		// Copies the orthographic size so the filter view matches the main view.
		camera.orthographicSize = mainCamera.orthographicSize;
		camera.gameObject.SetActive(true);
		this.buildingFilterCamera = camera.gameObject;
		this.orgBuildingLayer = this.irregularObject.gameObject.layer;
		MUtils.SetAllChildLayer(this.irregularObject.transform, LayerMask.NameToLayer("FilterBuilding"));
		this.isPlaying = true;
		return true;
	}

	private Camera GetMainCamera()
	{
		if (Camera.main != null)
		{
			return Camera.main;
		}
		if (UIScreenBackgroundDrag.instance != null)
		{
			return UIScreenBackgroundDrag.instance.GetComponent<Camera>();
		}
		return null;
	}
}
