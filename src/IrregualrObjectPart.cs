/*
 * Relays click, press and drag-end events from a child collider to its parent IrregularObject
 * through SendMessage. A press also sets game speed back to 1.
 */
using UnityEngine;

public class IrregualrObjectPart : UnityEngine.MonoBehaviour
{
	public IrregularObject parent;

	private void OnMouseClickEvent()
	{
		if (this.parent != null)
		{
			this.parent.SendMessage("OnClick");
		}
	}

	private void OnPressEvent(bool tf)
	{
		Main.SetGameSpeed(1f);
		if (this.parent != null)
		{
			this.parent.SendMessage("OnPressEvent", tf);
		}
	}

	private void OnDragEndEvent()
	{
		if (this.parent != null)
		{
			this.parent.SendMessage("OnDragEndEvent");
		}
	}

	private void OnDrawGizmos()
	{
		BoxCollider component = base.GetComponent<BoxCollider>();
		// parent is reassigned from the hierarchy each time gizmos are drawn in the editor.
		this.parent = base.GetComponentInParent<IrregularObject>();
		if (component != null)
		{
			Gizmos.color = new Color(0f, 1f, 0f, 0.3f);
			Matrix4x4 matrix = default(Matrix4x4);
			// Tilts the drawn box 45 degrees on X and keeps the part's own Z rotation.
			matrix.SetTRS(base.transform.position, Quaternion.Euler(45f, 0f, base.transform.localRotation.eulerAngles.z), base.transform.lossyScale);
			Gizmos.matrix = matrix;
			Gizmos.DrawWireCube(component.center, component.size);
		}
	}
}
