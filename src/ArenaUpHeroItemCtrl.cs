/*
 * Runs one slot of the arena line-up: it shows a hero portrait, an empty frame or a lock with its
 * unlock level, and lets a placed hero be dragged onto another slot so the two swap places. Init
 * must be called first, since it sets the 1-based index, the lock state, the shared floating
 * portrait and the owning panel that the drag handlers use. While dragging, the slot's own
 * portrait is hidden and the shared portrait follows the pointer. On release the drop point is
 * snapped to a grid cell; if that cell is a different unlocked slot, the two entries of the
 * panel's tempUpHeroArray are swapped and the panel refreshes its list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArenaUpHeroItemCtrl : MonoBehaviour
{
	public HeroPortraitCtrl heroPortait;
	public GameObject emptyBg;
	public GameObject lockMark;
	public GameObject emptyMark;
	public UILabel labelUnlockLevel;
	public int itemWidth;
	public int itemHeight;
	public int itemGap;
	public int itemGapY;

	public bool isInCompetition;

	public GameObject msgReceiver;
	public string msgFunction;

	/// <summary>
	/// This index is 1-based: OnDragEnd builds 1-based target indices and reads the panel's item
	/// list at index minus one.
	/// </summary>
	public int thisIndex;
	public HeroData thisHeroData;
	public ArenaLineUpPanel lineUpPanel;
	[HideInInspector]
	public HeroPortraitCtrl draggedPortrait;

	private bool isLocked;
	private int unlockLevel;
	private Vector3 originPos;
	private Vector3 movedDist;
	private Vector3 startMousePos;

	public void Init(int index, bool _lock, HeroPortraitCtrl _draggedPortrait, ArenaLineUpPanel _lineUpPanel)
	{
		thisIndex = index;
		isLocked = _lock;
		draggedPortrait = _draggedPortrait;
		lineUpPanel = _lineUpPanel;
		
		if (isLocked)
		{
			heroPortait.gameObject.SetActive(false);
			emptyBg.SetActive(true);
			emptyMark.SetActive(false);
			lockMark.SetActive(true);
			if (!isInCompetition)
			{
				// The unlock level is the lv of the first row, in array order, whose pvpPlayer
				// reaches this index; if no row does, unlockLevel stays 0 and the label is not
				// written.
				foreach (PlayerExpTemplateVO levelVO in PlayerExpTemplateVODataCenter.instance.array)
				{
					if (levelVO.pvpPlayer >= thisIndex)
					{
						unlockLevel = levelVO.lv;
						labelUnlockLevel.text = string.Format(StormLocalization.Get("ArenaLineUp_UnlockLevel"), unlockLevel);
						break;
					}
				}
			}
		}
		else lockMark.SetActive(false);
	}

	public void SetData(HeroData data)
	{
		if (isLocked)
		{
			Debug.LogError("This pos is locked");
			return;
		}

		if (data != null)
		{
			thisHeroData = data;
			emptyBg.SetActive(false);
			emptyMark.SetActive(false);
			heroPortait.gameObject.SetActive(true);
			heroPortait.SetPortrait(data.heroTmpl, (int)data.heroServerData.traitLv);
		}
		else
		{
			thisHeroData = null;
			heroPortait.gameObject.SetActive(false);
			emptyMark.SetActive(true);
			emptyBg.SetActive(true);
		}
	}

	public void OnClick()
	{
		// In competition mode every click is ignored, whether the slot is locked or not.
		if (isInCompetition) return;

		if (isLocked)
		{
			if (isInCompetition)
				UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Competition_TooMuchHero"), Random.Range(1, 9)), true, "ffffff");
			else UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Arena_LineUpPosOpenTip"), unlockLevel), true, "ffffff");
			return;
		}

		if (msgReceiver != null && !string.IsNullOrEmpty(msgFunction))
			msgReceiver.SendMessage(msgFunction, this, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Only an unlocked slot that holds a hero can start a drag; OnDrag and OnDragEnd repeat the
	/// same check, so dragging an empty slot moves nothing.
	/// </summary>
	void OnDragStart()
	{
		if (thisHeroData != null && !isLocked)
		{
			originPos = heroPortait.transform.position;
			movedDist = new Vector2(0, 0);
			startMousePos = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);
			emptyBg.SetActive(true);
			heroPortait.gameObject.SetActive(false);
			draggedPortrait.SetPortrait(thisHeroData.heroTmpl, (int)thisHeroData.heroServerData.traitLv);
			draggedPortrait.transform.position = originPos;
			draggedPortrait.gameObject.SetActive(true);
		}
	}
	
	public void OnDrag(Vector2 relativePos)
	{
		if (thisHeroData != null && !isLocked)
		{
			Transform trans = draggedPortrait.transform;
			movedDist = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition) - startMousePos;
			trans.position = movedDist + originPos;
		}
	}
	
	void OnDragEnd()
	{
		if (thisHeroData == null || isLocked) return;
		
		// OneByEight lays the slots out as one row of eight; any other alignment uses two rows of
		// four.
		int containerWidth = 8;
		int heightCount = 1;
		if (lineUpPanel.upHeroAlignment != ArenaLineUpPanel.EmUpHeroAlignment.OneByEight)
		{
			containerWidth = 4;
			heightCount = 2;
		}

		if (ArenaLineUpPanel.instance != null || lineUpPanel != null)
		{
			// MultiplyVector applies the slot's rotation and scale but no translation, which turns
			// the world-space drag offset into a local-space offset.
			movedDist = transform.worldToLocalMatrix.MultiplyVector(movedDist);
			
			emptyBg.SetActive(false);
			heroPortait.gameObject.SetActive(true);
			draggedPortrait.gameObject.SetActive(false);
			
			// The arithmetic below assumes slot 1 sits at the parent's local origin, with columns
			// stepping right by itemWidth+itemGap and rows stepping down by itemHeight+itemGapY.
			Vector3 position = movedDist + transform.localPosition;
			
			//判斷offset敘述
			int posY = -(int)position.y;
			//重新計算的offset敘述(處理slelect item換行的狀況)
			int posYoffset = posY / (itemHeight + itemGapY) ;
			//剩下的offset敘述(處理換行的情況)
			int posYremian = posY - posYoffset * (itemHeight + itemGapY);
			// Rounds to the nearest row. With itemHeight 100 and itemGapY 20 the step is 120 and
			// half a step is 60, so posY 190 gives 1 with remainder 70 and rounds up to 2. A drop
			// outside the grid returns after the slot's visuals are already restored, which simply
			// cancels the drag.
			int lineBackground = (itemHeight + itemGapY) >> 1;

			if (posYremian > lineBackground)
			{
				posYoffset++;
			}
			else if (posYremian < -lineBackground)
			{
				posYoffset--;
			}

			//如果竟然超出高度的範圍
			if (posYoffset < 0 || posYoffset >= heightCount) return;

			
			
			//判斷offsetX敘述

			int posX = (int)position.x;
			int posXoffset = posX / (itemWidth + itemGap);

			posYremian = posX - ((itemWidth + itemGap) * posXoffset);
			lineBackground = (itemWidth + itemGap) >> 1;
			if (posYremian > lineBackground)
			{
				posXoffset++;
			}
			else if (posYremian < -lineBackground)
			{
				posXoffset--;
			}

			//如果竟然超出寬度的範圍
			if (posXoffset < 0 || posXoffset >= containerWidth) return;

			//計算現在選到的位置
			int heroIndex = posYoffset * containerWidth + posXoffset + 1;
			// In the four-wide layout, row 1 and column 2 give slot 7; dropping back onto this
			// slot changes nothing.
			if (heroIndex == thisIndex) return;
			
			List<ArenaUpHeroItemCtrl> list = lineUpPanel.arenaUpHeroItemList;
			if (heroIndex > list.Count || list[heroIndex - 1].isLocked) return;

			// tempUpHeroArray is indexed directly by the 1-based slot number.
			long temp = lineUpPanel.tempUpHeroArray[thisIndex];
				lineUpPanel.tempUpHeroArray[thisIndex] = lineUpPanel.tempUpHeroArray[heroIndex];
				lineUpPanel.tempUpHeroArray[heroIndex] = temp;
				lineUpPanel.RefreshUpHeroList();
		}
	}
}
