// Replaces the NGUI plug-in's UICenterOnChild: on a grid inside a scroll view, moves the scroll view
// so that a chosen child (by default the one nearest the centre) sits at the centre of the clip
// region. The move is made at once.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public float springStrength = 8f;

	void Start()
	{
		Recenter();
	}

	/// <summary>Centres the active child nearest the centre of the clip region.</summary>
	void Recenter()
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (sv == null || sv.panel == null) return;
		Vector4 clip = sv.panel.finalClipRegion;
		Transform best = null;
		float bestDist = float.MaxValue;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (!child.gameObject.activeInHierarchy) continue;
			Vector3 pos = NGUIMath.LocalPositionIn(child, sv.transform);
			float dx = pos.x - clip.x, dy = pos.y - clip.y;
			float dist = dx * dx + dy * dy;
			if (dist < bestDist)
			{
				bestDist = dist;
				best = child;
			}
		}
		if (best != null) CenterOn(best);
	}

	public void CenterOn(Transform target)
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (sv == null || sv.panel == null || target == null) return;
		Vector4 clip = sv.panel.finalClipRegion;
		Vector3 pos = NGUIMath.LocalPositionIn(target, sv.transform);
		Vector3 rel = new Vector3(sv.movement != UIScrollView.Movement.Vertical ? clip.x - pos.x : 0f,
			sv.movement != UIScrollView.Movement.Horizontal ? clip.y - pos.y : 0f, 0f);
		if (rel.x != 0f || rel.y != 0f) sv.MoveRelative(rel);
	}
}
