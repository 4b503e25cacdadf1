/*
 * Lays out a group of function buttons in rows, with row lengths taken from arrangementDesign,
 * starting at _startPos and stepping by button size plus gap in the direction that arrangeMethod
 * picks. ShowBtn, EnableBtn and SetBtnStatusWithOpenedFunctionData set each button's
 * isFunctionEnabled and isShowed flags. EnableBtn and SetBtnStatusWithOpenedFunctionData then call
 * Reposition, so disabled buttons leave no gaps. Flod flies shown buttons to flodTarget, and
 * unfolding reruns Reposition with the fly animation. In edit mode Reposition treats every button
 * as enabled and shown, so the full layout can be previewed in the editor.
 */
using UnityEngine;
using System.Collections.Generic;

// The script will be executed both in editor and in run time. 
// This way we could implement a in app hint in Editor without 
// the need for extra tool scripts.
// However be aware that in this mode script's life cycle is subtly different,
// for instance Awake() and Update() won't be called till you hit the Play button.
[ExecuteInEditMode]
public class FunctionBtnGroupCtrl : MonoBehaviour
{
	public EmFuncionBtnArrangeMethod arrangeMethod;
	
	public float btnGap;
	public float lineGap;
	public float btnWidth;
	public float btnHeight;
	
	public Vector3	_startPos;
	
	public EmFuncionInScene	functionInScene;
	
	/// <summary>
	/// 折叠按钮的目标位置
	/// </summary>
	public Transform flodTarget;
	/// <summary>
	/// 按钮是否折叠
	/// </summary>
	[HideInInspector] public bool isFloded; 
	
	/*按钮含有的UserData 列表*/
	public List<FunctionBtnCtrl> funcBtnList = new List<FunctionBtnCtrl>();
	/// <summary>
	/// Entry n is the number of buttons placed in row n. Reposition indexes it by row, so it needs
	/// an entry for every row the enabled buttons fill.
	/// </summary>
	public List<int> arrangementDesign = new List<int>();
	
	public void Reposition(bool unFloding = false)
	{
		int currLineTmp = 0;
		int currNumTmp = 0;
		float stepX = btnGap + btnWidth;
		float stepY = lineGap + btnHeight;
		// posTmp starts at the centre of the first button, half a width and half a height from the
		// start point. The switch flips the signs of these offsets and of the steps so rows grow
		// leftward and/or downward. For example, with LeftRightAndTopBottom, width 100, height 40
		// and both gaps 10, the first centre is (50,-20), the next is at x 160, and the next row
		// is at y -70.
		Vector3 posTmp = new Vector3(btnWidth / 2, btnHeight / 2, 0);
		
		switch (arrangeMethod)
		{
		case EmFuncionBtnArrangeMethod.LeftRightAndTopBottom:
			stepY = -stepY;
			posTmp.y = -posTmp.y;
			break;
		case EmFuncionBtnArrangeMethod.LeftRightAndBottomTop:
			break;
		case EmFuncionBtnArrangeMethod.RightLeftAndTopBottom:
			stepX = -stepX;
			stepY = -stepY;
			posTmp.x = -posTmp.x;		
			posTmp.y = -posTmp.y;
			break;
		case EmFuncionBtnArrangeMethod.RightLeftAndBottomTop:
			stepX = -stepX;
			posTmp.x = -posTmp.x;
			break;
		case EmFuncionBtnArrangeMethod.CenterToSide:
			// Counts only the buttons that end up visible (enabled or always shown, and shown), so
			// the centring below uses the width actually seen.
			int showBtnNum = 0;
			for (int i = 0; i < funcBtnList.Count; i++)
			{
				var item = funcBtnList[i];
				if (item.isFunctionEnabled || item.isAlwaysShow)
				{
					if (item.isShowed || item.isAlwaysShow)
					{
						showBtnNum++;
					}
				}
			}
			// Centres the shown buttons on x = 0: e.g. 3 buttons of width 100 with gap 20 add -20
			// - 150 = -170, the left edge of a 340-wide row, to the half-button offset.
			posTmp.x += -btnGap * 0.5f * (showBtnNum - 1) - btnWidth * 0.5f * showBtnNum;
			break;
		default:
			break;
		}
		
		posTmp += _startPos;
		Vector3 posInit = posTmp;
		bool bEnabled	= false;
		bool bShowed	= false;
		// Only enabled buttons take a slot and advance the cursor. An enabled but hidden button
		// still keeps its slot and is deactivated at that position. Disabled buttons are
		// deactivated without a slot, so later buttons close up behind them.
		for(int i = 0; i < funcBtnList.Count; i++)
		{
			FunctionBtnCtrl item = funcBtnList[i];
			if(Application.isPlaying)
			{
				bEnabled = item.isFunctionEnabled || item.isAlwaysShow;
				bShowed = item.isShowed || item.isAlwaysShow;
			}
			else
			{
				bEnabled = true;
				bShowed	 = true;
			}
			
			if(bEnabled)
			{
				// When unfolding, shown buttons are activated and animate from where they were
				// folded to their slot. Otherwise they snap into place.
				if(unFloding && bShowed)		// 按钮重排的时候伸展动画
				{
					item.FlyTo(posTmp, true);
					item.gameObject.SetActive(true);
				}
				else
				{
					item.transform.localPosition = posTmp;
					item.gameObject.SetActive(bShowed);
				}
	
				posTmp.x += stepX;

				currNumTmp++;
				// When a row reaches its count from arrangementDesign, x returns to the first
				// column and y moves one row by stepY. With {3,2}, buttons 0-2 fill row 0 and
				// buttons 3-4 fill row 1.
				if(currNumTmp >= arrangementDesign[currLineTmp])
				{
					currLineTmp++;
					currNumTmp = 0;
					posTmp.x = posInit.x;
					posTmp.y += stepY;
				}
			}
			else
			{
				item.gameObject.SetActive(false);
			}

		}
	}
	
	/// <summary>
	/// Returns true whenever a button has the ID, even if nothing changed. It applies the change
	/// only to an enabled button whose state differs, toggling the object in place without calling
	/// Reposition.
	/// </summary>
	public bool ShowBtn(int functionID, bool bShow)
	{
		foreach (var item in funcBtnList)
		{
			if(item.functionID == functionID)
			{
				if(item.isShowed != bShow && item.isFunctionEnabled)
				{
					item.gameObject.SetActive(bShow);
					item.isShowed = bShow;
				}
				return true;
			}
		}

		return false;
	}
	
	/// <summary>
	/// A function switched off by GM only gets its button hidden, with no relayout. Otherwise only
	/// a button that is not always shown and whose enabled flag actually changes is updated and
	/// relaid out. isShowed takes bShow while this component is enabled and false otherwise.
	/// </summary>
	public bool EnableBtn(int functionID , bool bEnable, bool bShow)
	{
		foreach (var item in funcBtnList)
		{
			if(item.functionID == functionID)
			{

				if(FunctionOpenMgr.CheckFunctionOffByGM(functionID))
				{
					item.isShowed = false;
				}
				else
				{
					if(item.isFunctionEnabled != bEnable && !item.isAlwaysShow)
					{
						item.isFunctionEnabled = bEnable;
						if(!enabled)
						{
							item.isShowed = false;	
						}
						else
						{
							item.isShowed = bShow;
						}
						Reposition();
					}
				}
			
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Rebuilds every button's flags from function-open data, then lays out once. Always-shown
	/// buttons keep their flags. A function that is not open but has functionShowLv above 0 is
	/// still shown once the player's level reaches it; for example, functionShowLv 10 with player
	/// level 12 shows the button.
	/// </summary>
	public void SetBtnStatusWithOpenedFunctionData()
	{
		foreach (var item in funcBtnList)
		{
			if(FunctionOpenMgr.CheckFunctionOffByGM(item.functionID))
			{
				item.isShowed = false;
			}
			else
			{
				if(item.isAlwaysShow)
					continue;
				bool functionEnable = item.IsEnabled();
				item.isFunctionEnabled = functionEnable;
				item.isShowed = functionEnable;
				
				if(!functionEnable && item.functionID > 0)
				{
					NewFunctionTemplateVO v = NewFunctionTemplateVODataCenter.GetTemplateVO(item.functionID);
					if(v != null && v.functionShowLv > 0)
					{
						item.isFunctionEnabled = RoleDataCenter.roleInfoData.roleInfoBean.lv >= v.functionShowLv;
						item.isShowed = item.isFunctionEnabled;
					}
				}
			}
		}
		Reposition();
	}
	
	public FunctionBtnCtrl	GetFunctionBtn( int functionID )
	{
		foreach(FunctionBtnCtrl item in funcBtnList)
		{
			if(item.functionID == functionID)
			{
				return item;
			}
		}
		
		return null;
	}
	
	public FunctionBtnCtrl GetFunctionBtnByName(EmFunctionBtnName btnName)
	{
		foreach (var item in funcBtnList)
		{
			if(item.btnName == btnName)
				return item;
		}
		return null;
	}
	
	/// <summary>
	/// A call that asks for the current state returns at once. Folding leaves the buttons active
	/// and only flies them to flodTarget's local position. Unfolding goes through Reposition(true).
	/// </summary>
	public void Flod( bool bFlod )
	{	
		if((bFlod && isFloded) || (!bFlod && !isFloded))
			return;
		
		if( bFlod )
		{
			foreach(FunctionBtnCtrl item in funcBtnList)
			{
				if(item.isShowed)
				{
					item.FlyTo(flodTarget.localPosition, false);
				}
			}
			
			isFloded = true;
		}
		else
		{
			isFloded = false;
			Reposition( true );
		}
	}
	
}
