// Replaces the NGUI plug-in's UICenterOnClick: a grid item that, when clicked or told to
// (SetCenter, this game's addition), has the UICenterOnChild above it centre it.
using UnityEngine;

public class UICenterOnClick : MonoBehaviour
{
	public void SetCenter()
	{
		UICenterOnChild center = NGUITools.FindInParents<UICenterOnChild>(gameObject);
		if (center != null) center.CenterOn(transform);
	}

	void OnClick()
	{
		SetCenter();
	}
}
