// Replaces the NGUI plug-in's NGUITools: the helpers the game calls (finding a component up the
// hierarchy, activity, layers, the UI camera of a layer, the UI sound volume) and AddChild.
using UnityEngine;

public static class NGUITools
{
	public static float soundVolume = 1f;

	/// <summary>The first T on the object or its parents, or null. Looks components up without adding any.</summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		return FindInParents<T>(go.transform);
	}

	public static T FindInParents<T>(Transform trans) where T : Component
	{
		for (Transform t = trans; t != null; t = t.parent)
		{
			T comp = Find<T>(t.gameObject);
			if (comp != null) return comp;
		}
		return null;
	}

	/// <summary>The object's first T, or null (never adds one).</summary>
	internal static T Find<T>(GameObject go) where T : Component
	{
		foreach (T comp in go.GetComponents<T>()) return comp;
		return null;
	}

	public static bool GetActive(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}

	public static bool GetActive(Behaviour mb)
	{
		return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
	}

	/// <summary>Puts the object and all below it on the layer.</summary>
	public static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; i++) SetLayer(t.GetChild(i).gameObject, layer);
	}

	/// <summary>The camera of the UI camera that draws the layer, else the main camera.</summary>
	public static Camera FindCameraForLayer(int layer)
	{
		int mask = 1 << layer;
		foreach (UICamera cam in UICamera.list)
		{
			Camera c = cam.cachedCamera;
			if (c != null && (c.cullingMask & mask) != 0) return c;
		}
		return Camera.main;
	}

	/// <summary>Instantiates the prefab (or a new empty object) under the parent, on the parent's layer, at the parent's origin.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = prefab != null ? Object.Instantiate(prefab) : new GameObject();
		if (prefab != null) go.name = prefab.name;
		if (parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}
}
