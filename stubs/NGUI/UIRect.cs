// Replaces the NGUI plug-in's UIRect: the base of widgets and panels, with the cached transform,
// the alpha and the four anchors the game reads and sets. Nothing is drawn.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	[System.Serializable]
	public class AnchorPoint
	{
		public int absolute;
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint();
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint();

	public Transform cachedTransform { get { return transform; } }

	public abstract float alpha { get; set; }
}
