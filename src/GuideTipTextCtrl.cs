/*
 * Shows a step's tip label beside the guide pointer. The template's tipText encodes both the side
 * slot and the dialogue entry, and top or bottom tips are shifted horizontally to stay on screen.
 * A tipText of zero or less, or a null template, hides the tip group.
 */
using UnityEngine;

public class GuideTipTextCtrl : MonoBehaviour
{
	public GameObject tipGroup;
	public UILabel tipText;
	public Transform guidePointer;
	
	public Transform leftSlot;
	public Transform rightSlot;
	public Transform topSlot;
	public Transform bottomSlot;

	public void Set( BeginnersGuideTemplateVO tmpl )
	{
		if( tmpl == null )
		{
			tipGroup.SetActive( false );
			return;
		}

		if( tmpl.tipText <= 0 )
		{
			tipGroup.SetActive( false );
			return;
		}

		Transform parentT = null;
		// The ten-thousands digit picks the side (1 left, 2 right, 3 top, 4 bottom), and the rest
		// is the dialogue index. For example, 20015 gives the right slot and entry 15.
		int textDir = tmpl.tipText / 10000;

		if( textDir == 1 )
			parentT = leftSlot;

		if( textDir == 2 )
			parentT = rightSlot;

		if( textDir == 3 )
			parentT = topSlot;

		if( textDir == 4 )
			parentT = bottomSlot;

		// A direction outside 1 to 4 leaves parentT null, so the group is detached from every
		// slot.
		tipGroup.transform.parent = parentT;
		tipGroup.transform.localPosition = Vector3.zero;
		tipGroup.gameObject.SetActive( true );
		// Resets any shift applied for an earlier tip before a new one is measured.
		transform.localPosition = Vector3.zero;

		int index = tmpl.tipText - textDir * 10000;
		DialogueTemplateVO dialogueVO = DialogueTemplateVODataCenter.GetTemplateVO( index, true );
		if( dialogueVO != null )
			tipText.text = StormLocalization.Get( dialogueVO.textID );
		else
			tipText.text = string.Empty;

		Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds( tipGroup.transform );
		float halfWindowHeight = UIRoot.list[0].activeHeight * 0.5f;
		// The visible half-width is derived from the UI root's active height and the screen's
		// aspect ratio.
		float halfWindowWidth = halfWindowHeight * Screen.width / Screen.height;

		if( textDir == 3 || textDir == 4 )
		{
			Vector3 pos = transform.localPosition;
			float tipPosX = bounds.center.x + parentT.localPosition.x + guidePointer.localPosition.x + pos.x;
			// Keeps a 10-unit margin. It first checks the left edge and shifts right if the tip
			// sticks out there; otherwise it checks the right edge and shifts left only if the
			// offset is negative.
			float posXOffset = -halfWindowWidth + 10 - ( tipPosX - bounds.extents.x );
			if( posXOffset < 0 )
			{
				posXOffset = halfWindowWidth - 10 - ( tipPosX + bounds.extents.x );
				if( posXOffset > 0 )
					posXOffset = 0;
			}
			if( posXOffset != 0 )
			{
				Vector3 p = transform.localPosition;
				p.x += posXOffset;
				transform.localPosition = p;
			}
		}
	}
}
