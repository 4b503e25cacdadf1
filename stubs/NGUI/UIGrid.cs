// Replaces the NGUI plug-in's UIGrid: lays its (active) children out in cells of cellWidth by
// cellHeight, in child order, starting at the grid's origin: a horizontal grid fills rows left to
// right, a vertical one columns top to bottom, wrapping after maxPerLine (0: never).
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;

	protected void Start()
	{
		Reposition();
	}

	/// <summary>The children that take part in the layout, in order.</summary>
	List<Transform> GetChildList()
	{
		List<Transform> list = new List<Transform>();
		Transform t = transform;
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			if (!hideInactive || child.gameObject.activeSelf) list.Add(child);
		}
		return list;
	}

	public Transform GetChild(int index)
	{
		List<Transform> list = GetChildList();
		return index < list.Count ? list[index] : null;
	}

	public void Reposition()
	{
		List<Transform> list = GetChildList();
		int x = 0, y = 0;
		for (int i = 0; i < list.Count; i++)
		{
			Transform t = list[i];
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				y++;
			}
		}
	}
}
