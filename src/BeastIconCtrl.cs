/*
 * Fills a beast icon's widgets from a template looked up by beast ID, or from a Pet's ID and
 * battle value, and SetEmpty blanks them. Each widget is optional and is skipped when unassigned.
 * Clicks go by SendMessage to a configured receiver. Press and drag are passed to an outer scroll
 * view so that dragging over the icon still scrolls.
 */
using UnityEngine;

public class BeastIconCtrl : MonoBehaviour 
{
	public UIImageCtrl iconImage;
	public UISprite iconBg;
	public UISprite iconMark;
	public UILabel beastName;
	public UISprite beastOrder;
	public UILabel beastPower;
	
	public GameObject msgReceiver;
	public string functionName = string.Empty;
	
	public UIScrollView topScrollView;

	public void SetIcon(Pet pet)
	{
		SetIcon(pet.petid, pet.battlevalue);
	}

	public void SetIcon(int beastID, long power = 0)
	{
		// If no template exists for the ID, the widgets keep what they showed before.
		SacredTemplateVO template = SacredTemplateVODataCenter.GetTemplateVO(beastID);
		if (template != null)
		{
			SetIcon(template.headIcon, template.grade, template.sacredNameID, template.sacredLevel, power);
		}
	}
	public void SetIcon(int iconID, int grade, string beastNameID, int order, long power)
	{
		if (iconImage != null)
		{
			iconImage.gameObject.SetActive(true);
			iconImage.SetImage(iconID);
		}
		if (iconBg != null)
		{
			iconBg.spriteName = MUtils.GetQualityBgName(grade);
		}
		if (iconMark != null)
		{
			iconMark.gameObject.SetActive (true);
			iconMark.spriteName = MUtils.GetBeastMarkName(grade);
		}
		if (beastName != null)
		{
			beastName.gameObject.SetActive(true);
			beastName.text = StormLocalization.Get(beastNameID);
			beastName.color = MUtils.GetQualityColor(grade);;
		}
		if (beastOrder != null) 
		{
			beastOrder.gameObject.SetActive (true);
			beastOrder.spriteName = MUtils.GetBeastOrderSpriteName(order);
		}
		if (beastPower != null)
		{
			beastPower.gameObject.SetActive (true);
			beastPower.text = power.ToString();
		}
	}

	public void SetEmpty()
	{
		if (iconImage != null)
		{
			iconImage.gameObject.SetActive(false);
		}
		if (iconBg != null)
		{
			// The empty icon keeps the grade-0 quality background while the other widgets are
			// hidden.
			iconBg.spriteName = MUtils.GetQualityBgName(0);
		}
		if (iconMark != null)
		{
			iconMark.gameObject.SetActive (false);
		}
		if (beastName != null)
		{
			beastName.gameObject.SetActive(false);
		}
		if (beastOrder != null) 
		{
			beastOrder.gameObject.SetActive (false);
		}
		if (beastPower != null)
		{
			beastPower.gameObject.SetActive (false);
		}
	}

	public void OnClick()
	{
		if (msgReceiver != null && !string.IsNullOrEmpty(functionName))
		{
			// The receiver's method gets this control as its argument.
			msgReceiver.SendMessage(functionName, this);
		}
	}

	void OnPress(bool pressed)
	{
		if (topScrollView == null)
		{
			// Found on the first press and cached: the search starts above the nearest parent
			// scroll view, so the second scroll view up becomes the target.
			var sv = NGUITools.FindInParents<UIScrollView>(transform);
			if (sv != null)
			{
				topScrollView = NGUITools.FindInParents<UIScrollView>(sv.transform.parent);
			}
		}
		
		if (topScrollView && enabled && NGUITools.GetActive(gameObject))
			topScrollView.Press(pressed);
	}
	
	void OnDrag(Vector2 delta)
	{
		if (topScrollView && NGUITools.GetActive(this))
			topScrollView.Drag(delta);
	}
}
