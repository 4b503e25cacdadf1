// Replaces the NGUI plug-in's UIRect: the base of widgets and panels, with the cached transform,
// the alpha and the four anchors the game reads and sets. Nothing is drawn.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	[System.Serializable]
	public class AnchorPoint
	{
		public Transform target;
		public float relative;
		public int absolute;

		public AnchorPoint() { }

		public AnchorPoint(float relative)
		{
			this.relative = relative;
		}
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint(1f);
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint(1f);

	public Transform cachedTransform { get { return transform; } }

	public GameObject cachedGameObject { get { return gameObject; } }

	public abstract float alpha { get; set; }
}
