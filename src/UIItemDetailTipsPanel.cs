/*
 * Shows a tooltip with an item's quality-coloured name and description. For item types 8 and 13
 * and for currency types it also appends where to obtain the item. The background is sized to the
 * text, and the tip is moved onto a given transform and pushed back inside the screen. It opens
 * through the panel system or through OpenManually, and a click hides or closes it to match how it
 * was opened.
 */
using UnityEngine;

public class UIItemDetailTipsPanel : UIPanelCtrlBase 
{
	public int tipTextUpMargin;
	public int tipTextDownMargin;

	public UILabel nameLable;
	public UILabel textLable;

	public UISprite bgSprite;

	bool isOpenedManually;

	protected override void _OnOpen (params object[] obj)
	{
		if (obj.Length >= 3)
		{
			int p_type = (int)obj[0];
			int p_id = (int)obj[1];
			CommonItemInfoBundle info = MaterialOriginPanel.GetCommonItemInfo(p_type, p_id, false);
			
			nameLable.text = MUtils.GetItemQualityColor (info.grade) + info.myName + "[-]";
			textLable.text = info.desc;

			//货币类的，英雄碎片，天赋符文:增加获取途径
			if(p_type == 8 || p_type == 13 || MaterialOriginPanel.IsCurrency(p_type)) 
			{
				// The obtain-table key combines ID and type: ID 57 of type 8 looks up 5708.
				obtainTemplateVO obtainTemp = obtainTemplateVODataCenter.GetTemplateVO(p_id * 100 + p_type);
				if (obtainTemp != null)
				{
					textLable.text += string.Format("\n{0}{1}", StormLocalization.Get("Id_General_WaysOfObtaining"), StormLocalization.Get(obtainTemp.wayOfObtaining));
				}
			}
			
			Transform srcTF = obj[2] as Transform;
			MofifyPosition(srcTF);
		}
	}

	public void OpenManually(params object[] obj)
	{
		this._OnOpen(obj);
		isOpenedManually = true;
	}

	/// <summary>
	/// 直接设置内容而不用打开，但是注意第一次的时候还是需要打开面板
	/// </summary>
	/// <param name="content">Content.</param>
	/// <param name="srcTF">Source TF.</param>
	public void SetContent(string title, string content, Transform srcTF)
	{
		nameLable.text = title;
		textLable.text = content;
		MofifyPosition(srcTF);
	}

	/// <summary>
	/// Mofifies the position.
	/// </summary>
	/// <param name="showPosTr">展示时候(被)参照物的transform对象</param>
	void MofifyPosition(Transform showPosTr)
	{
		transform.position = showPosTr.position;

		Vector2 textSize = textLable.localSize;
		// Height is the text height plus both margins. The text sits tipTextUpMargin below the top
		// edge, so a height of 120 with an up margin of 10 puts it at y = 60 - 10 = 50.
		bgSprite.height = (int)(textSize.y + tipTextUpMargin + tipTextDownMargin);
		Vector3 textLocalPosition = Vector3.zero;
		textLocalPosition.y = (bgSprite.height >> 1) - tipTextUpMargin;
		textLable.transform.localPosition = textLocalPosition;


		UIRoot root = UIRoot.list [0];

		int actualheight = root.activeHeight;
		// Visible width in root units from the active height and the screen aspect: a height of
		// 720 on a 1920x1080 screen gives 1280, so x runs from -640 to 640.
		int actualwidth = root.activeHeight * Screen.width / Screen.height;
		
		int xMax = actualwidth >> 1;
		int xMin = -xMax;

		int yMax = actualheight >> 1;
		int yMin = -yMax;

		Vector3 localPos = transform.localPosition;
		
		int localRight = (bgSprite.width >> 1) + (int)localPos.x;
		int preLocalLeft = localRight - bgSprite.width;
		
		int localTop = (bgSprite.height >> 1) + (int)localPos.y;
		int preLocalDown = localTop - bgSprite.height;
		
		int offsetX = 0;
		if (localRight > xMax)
		{
			offsetX = xMax - localRight;
		}
		// On a tip wider than the screen, this left check runs last and wins, keeping the left
		// edge visible; the bottom check wins vertically in the same way.
		if (preLocalLeft < xMin)
		{
			offsetX = xMin - preLocalLeft;
		}
		
		
		int offsetY = 0;
		if (localTop > yMax)
		{
			offsetY = yMax - localTop;
		}
		if (preLocalDown < yMin)
		{
			offsetY = yMin - preLocalDown;
		}
		
		localPos.x += offsetX;
		localPos.y += offsetY;
		transform.localPosition = localPos;
	}

	void OnClick()
	{
		// A manually opened tip is only deactivated, not closed through the panel system; the flag
		// resets in both cases.
		if (isOpenedManually)
		{
			this.gameObject.SetActive(false);
		}
		else
		{
			CloseClick();
		}
		isOpenedManually = false;
	}

}
