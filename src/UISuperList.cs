/*
 * Recycles a small pool of item controls (UISuperListItemCtrl) over a longer list of
 * UISuperListItemInfo records inside an NGUI scroll view, laid out vertically or horizontally with
 * maxPerLine items across. CreateList sizes the info list. ResetItemCtrl decides how many controls
 * cover the clipped panel, CalculatePosition stores each info's cell position and the scroll
 * range, and ResetData binds control i to info firstInfoIndex+i. As the panel scrolls, the scroll
 * view calls Moving, which tracks offsetNow and moves controls between the two ends of ctrlList so
 * they follow the visible window. SelectItem scrolls an info into view and moves the selection
 * flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/SuperList")]
[ExecuteInEditMode]
public class UISuperList : MonoBehaviour
{
	#region Constants
	public const float		MAX_MOVE_SPEED = 100.0f;
	public const int		MAX_EXISTING_ROWS = 12;
	private const float		MOVESPEED_MIN = 20.0f;
	#endregion

	#region Manager
	public int	maxPerLine			= 1; // 类vertical:一行显示的个数；类horizontal:一列显示的个数
	public bool varySize			= false; // 这个属性表示每项的大小不固定
	public float	cellWidth		= 200f;
	public float	cellHeight		= 200f;
	public bool hideInactive 		= true;

	UIScrollView	_scrollview;
	/// <summary>
	/// Found in the parents on first access, which is also where Moving and DragFinish are hooked
	/// up, so the callbacks are registered once whichever member reads it first; MomentumAndSpring
	/// is downgraded to plain Momentum.
	/// </summary>
	public UIScrollView scrollview { 
		get {
			if( null == _scrollview ){
				_scrollview = NGUITools.FindInParents<UIScrollView>(gameObject);
				_scrollview.onMoving = Moving;
				_scrollview.onDragFinished += DragFinish;

				_scrollview.smoothDragStart = false;
				if ( _scrollview.dragEffect == UIScrollView.DragEffect.MomentumAndSpring ) {
					_scrollview.dragEffect = UIScrollView.DragEffect.Momentum;
				}
			}
			return _scrollview; 
		}
	}
	#endregion
		
	#region List - data and ctrl
	/// <summary>
	/// infoCount is how many entries of infoList are live, and infoList may be longer because
	/// CreateList never shrinks it; ctrlCount is how many of ctrlList are in use, and the rest stay
	/// hidden.
	/// </summary>
	public int	infoCount		= 0;
	private int	ctrlCount		= 0;

	public List<UISuperListItemCtrl> ctrlList = new List<UISuperListItemCtrl>();
	public List<UISuperListItemInfo> infoList =new List<UISuperListItemInfo>();

	private GameObject itemPrefab 	= null;
	private GameObject callbackHandle 	= null;
	private object callbackFunc 	= null;

	private int firstInfoIndex 			= 0; // 表示现在截头了的 info

	/// <summary>
	/// Needed before CreateList, because CreateItem instantiates itemPrefab and SetData hands the
	/// handle and click function to every bound control.
	/// </summary>
	public void InitList( GameObject prefab, GameObject handle, object clickFunc ) {
		itemPrefab 		= prefab;
		callbackHandle	= handle;
		callbackFunc	= clickFunc;
	}

	/// <summary>
	/// Destroys every control and empties both lists, but infoCount and ctrlCount are left as they
	/// are, so CreateList has to follow before the list is used again.
	/// </summary>
	public void ClearList() {
		for ( int i = 0; i < ctrlList.Count; ++ i ) {
			GameObject.Destroy(ctrlList[i].gameObject);
		}
		ctrlList.Clear();
		infoList.Clear();
	}

	/// <summary>
	/// Order matters: ResetItemCtrl needs infoCount, CalculatePosition places controls by ctrlCount
	/// and firstInfoIndex, ResetData binds them, and ResetPosition scrolls back to the start and
	/// records the clip origin that GetOffsetNow measures from.
	/// </summary>
	public void CreateList( int count ) {
		firstInfoIndex 	= 0;
		infoCount 		= count;

		if( infoCount >= infoList.Count ) {
			for ( int i = infoList.Count; i < infoCount; ++ i ) {
				UISuperListItemInfo info= new UISuperListItemInfo();
				infoList.Add( info );
			}
		}

		// 单纯的重置数据
		for ( int i = 0; i < infoCount; ++ i ) {
			infoList[i].Reset();
		}

		ResetItemCtrl();
		// Until ResetPosition sets this again, GetOffsetNow returns 0.
		dragPanelClipRangeInitialized = false;

		CalculatePosition();
		ResetData();
		ResetPosition();
	}

	/// <summary>
	/// With varySize every info gets its own control, one per line. Otherwise there are enough
	/// controls for the clipped panel plus two spare lines: for a 600-high vertical panel, 200-high
	/// cells and maxPerLine 1, (600+199)/200+2 = 5.995, which truncates to 5 controls, then capped
	/// at infoCount.
	/// </summary>
	public void ResetItemCtrl() {
		// 设置个数
		if( varySize ) {
			maxPerLine = 1;
			ctrlCount = infoCount;
		}
		else {
			int maxItemCount = 0;
			if( isHorizontal ){
				maxItemCount = (int)((scrollview.panel.finalClipRegion.z + cellWidth -1.0f) / cellWidth + 2.0f) * maxPerLine;
			}
			else{
				maxItemCount = (int)((scrollview.panel.finalClipRegion.w + cellHeight -1.0f)/ cellHeight + 2.0f) * maxPerLine;
			}

			if( maxItemCount > infoCount ) {
				ctrlCount = infoCount;
			}
			else {
				ctrlCount = maxItemCount;
			}
		}

		// 设置Ctrl的显示
		if ( ctrlCount >= ctrlList.Count ) {
			for( int i = 0; i < ctrlList.Count; ++ i ) {
				ctrlList[i].Show(true);
			}

			for( int i = ctrlList.Count; i < ctrlCount; ++ i ) {
				CreateItem();
			}
		}
		else {
			for( int i = 0; i < ctrlCount; ++ i ) {
				ctrlList[i].Show(true);
			}
			for( int i = ctrlCount; i < ctrlList.Count; ++ i ) {
				ctrlList[i].Show(false);
			}
		}
	}

	/// <summary>
	/// Inserts one info right after the live entries, ahead of any spare ones, and rebinds the
	/// controls without scrolling back to the start.
	/// </summary>
	public void AddItem()
	{
		UISuperListItemInfo info = new UISuperListItemInfo();
		infoList.Insert( infoCount, info );
		infoCount = infoCount + 1;

		ResetItemCtrl();

		CalculatePosition();
		ResetData();
	}

	public void RemoveItem( int infoIndex )
	{
		if( infoIndex >= infoCount ) {
			Debug.LogError( "UISuperList:RemoveItem infoIndex(" + infoIndex + ") >= infoCount(" + infoCount + ")" );
			return;
		}

		infoList.RemoveAt( infoIndex );
		infoCount = infoCount - 1;

		// 不继续移动panel了，保持现在的位置就好了，如果这个时候，info数目少于ctrl的数目，会出现克隆的项目，需要重新处理一下
		ResetItemCtrl();

		CalculatePosition();
		ResetData();

	}

	/// <summary>
	/// Expects the prefab to carry a BoxCollider, whose size along the scroll axis is set to one
	/// cell; a UISuperListItemCtrl is added if the prefab has none.
	/// </summary>
	void CreateItem() {
		GameObject inst = GameObject.Instantiate(itemPrefab) as GameObject;
		inst.transform.parent = transform;
		inst.transform.localScale = new Vector3(1.0f,1.0f,1.0f);

		BoxCollider box = inst.GetComponent<BoxCollider>();
		if ( isHorizontal ) {
			box.size = new Vector3(cellWidth, box.size.y, box.size.z);
		}
		else {
			box.size = new Vector3(box.size.x, cellHeight, box.size.z);
		}

		UISuperListItemCtrl ctrl = inst.GetComponent<UISuperListItemCtrl>();
		if( null == ctrl ) {
			ctrl = inst.AddComponent<UISuperListItemCtrl>();
		}
		ctrlList.Add( ctrl );
	}

	/// <summary>
	/// Fixed-size cells fill a grid: vertical lists advance row up to maxPerLine and then the next
	/// col, horizontal lists do the reverse, with x = cellWidth*row and y = -cellHeight*col.
	/// varySize cells are stacked end to end by each info's size. Controls bound to the window
	/// firstInfoIndex..firstInfoIndex+ctrlCount-1 are moved with their infos.
	/// </summary>
	void CalculatePosition() {
		int row = 0;
		int col = 0;
		float z = transform.localPosition.z - 1.0f;
		offsetMin = 0.0f;
		offsetMax = 0.0f;

		UISuperListItemInfo info;
		for( int i = 0; i < infoCount; ++ i ) {
			info = infoList[i];
			info.cellWidth = cellWidth;
			info.cellHeight = cellHeight;
			if( isHorizontal ) {
				if ( varySize ) {
					info.cellPosition = new Vector3( -offsetMax, 0.0f, z );
					offsetMax += info.cellWidth;
				}
				else {
					info.cellPosition = new Vector3( cellWidth * row, -cellHeight * col, z );
					if( ++ col >= maxPerLine && maxPerLine > 0 ) {
						col = 0;
						++ row;
					}
				}
			}
			else {
				if( varySize ) {
					info.cellPosition = new Vector3( 0.0f, -offsetMax, z );
					offsetMax += info.cellHeight;
				}
				else {
					info.cellPosition = new Vector3( cellWidth * row, -cellHeight * col, z );
					if( ++ row >= maxPerLine && maxPerLine > 0 ) {
						row = 0;
						++ col;
					}
				}
			}

			if( i >= firstInfoIndex && i < firstInfoIndex + ctrlCount ) {
				ctrlList[i - firstInfoIndex].transform.localPosition = info.cellPosition;
			}
		}

		// offsetMax becomes the scroll range: content length minus clipped panel size, floored at
		// 0. Example: 10 infos, maxPerLine 3, 200-high cells, 600-high panel gives 200*12/3 - 600
		// = 200.
		if ( isHorizontal ) {
			if( varySize ) {
				offsetMax -= scrollview.panel.finalClipRegion.z;
			}
			else {
				offsetMax = cellWidth * (infoCount + maxPerLine - 1) / maxPerLine - scrollview.panel.finalClipRegion.z;
			}
		}
		else {
			if( varySize ) {
				offsetMax -= scrollview.panel.finalClipRegion.w;
			}
			else {
				offsetMax = cellHeight * (infoCount + maxPerLine - 1) / maxPerLine - scrollview.panel.finalClipRegion.w;
			}
		}
		if( offsetMax < 0.0f ) {
			offsetMax = 0.0f;
		}
	}

	void ResetData() {
		for ( int i = 0; i < ctrlCount && i < infoCount; ++ i ) {
			SetData( i, firstInfoIndex + i );
		}
	}

	/// <summary>
	/// Refreshes the control's callback, moves its binding through InitCtrl, sizes its collider
	/// along the scroll axis and places it at the info's cellPosition; an index at or past
	/// infoCount is logged and ignored.
	/// </summary>
	private void SetData( int ctrlIndex, int infoIndex ) {
		if( infoIndex >= infoCount ) {
			Debug.LogError( "UISuperList:SetData infoIndex(" + infoIndex + ") >= infoCount(" + infoCount + ")" );
			return;
		}
		UISuperListItemInfo info = infoList[infoIndex];
		UISuperListItemCtrl ctrl = ctrlList[ctrlIndex];

		ctrl.SetCallback( callbackHandle, callbackFunc );

		// 绑定Ctrl到Info，刷新之前先解绑
		ctrl.InitCtrl( infoIndex, info );

		BoxCollider box = ctrl.GetComponent<BoxCollider>();
		if ( isHorizontal ) {
			box.size = new Vector3( info.cellWidth, box.size.y, box.size.z );
		}
		else {
			box.size = new Vector3( box.size.x, info.cellHeight, box.size.z );
		}

		ctrl.transform.localPosition = info.cellPosition;
	}
	#endregion

	#region List - Move
	/// <summary>
	/// Clip origin along the scroll axis, recorded by ResetPosition; scroll offsets are measured
	/// from it.
	/// </summary>
	bool 	dragPanelClipRangeInitialized = false;
	float 	dragPanelClipRangeStart = 0;

	public bool isHorizontal		= false;
	bool 	isMoving				= false;
	float 	moveSpeed 				= 0.0f;
	float 	moveOffset 				= 0.0f;
	/// <summary>
	/// offsetNow is how far the list is scrolled, kept within offsetMin..offsetMax; offsetMin stays
	/// 0.
	/// </summary>
	float 	offsetNow 				= 0.0f;
	float 	offsetMin 				= 0.0f;
	float 	offsetMax 				= 0.0f;

	/// <summary>
	/// Frame countdown for Update; RestrictWithinBounds runs on the frame it equals 1.
	/// </summary>
	int		nRestrictWithinBounds	= 0;

	/// <summary>
	/// Distance the clip region has moved from the recorded origin along the scroll axis, or 0
	/// before ResetPosition has run.
	/// </summary>
	float GetOffsetNow() {
		if( ! dragPanelClipRangeInitialized ) {
			return 0.0f;
		}
		if ( isHorizontal ) {
			return dragPanelClipRangeStart - scrollview.panel.finalClipRegion.x;
		}
		else {
			return dragPanelClipRangeStart - scrollview.panel.finalClipRegion.y;
		}
	}

	/// <summary>
	/// With bReset false, only marks the old origin as valid. Otherwise resets the scroll view if
	/// it is active, stores the new clip origin and returns to the first info.
	/// </summary>
	void ResetPosition( bool bReset = true ) {
		if( !bReset ) {
			dragPanelClipRangeInitialized = true;
			return;
		}
		
		if ( scrollview.gameObject.activeInHierarchy ) {
			scrollview.ResetPosition();
		}

		dragPanelClipRangeInitialized = true;
		if (isHorizontal) {
			dragPanelClipRangeStart = scrollview.panel.finalClipRegion.x;
		}
		else {
			dragPanelClipRangeStart = scrollview.panel.finalClipRegion.y;
		}

		firstInfoIndex = 0;
		offsetNow = 0;
	}

	/// <summary>
	/// Moving only sums deltas, so after a drag offsetNow is resynced with the panel's real
	/// position and then clamped.
	/// </summary>
	void DragFinish() {
		offsetNow = GetOffsetNow();
		if( offsetNow < offsetMin ){
			offsetNow = offsetMin;
		}
		else if ( offsetNow > offsetMax ){
			offsetNow = offsetMax;
		}
	}

	/// <summary>
	/// A positive delta recycles forward: while the controls do not yet reach the last info and
	/// offsetNow is 1.5 cells past the first shown line, one line of controls moves from the front
	/// to the end. With 200-high cells and maxPerLine 1, from firstInfoIndex 0 this happens at
	/// offsetNow 300, then at 500. A negative delta does the reverse.
	/// </summary>
	void Moving(Vector3 delta) {
		float realOffset = isHorizontal ? delta.x : delta.y;
		float cellSize = isHorizontal ? cellWidth : cellHeight;
		float panelSize = isHorizontal ? scrollview.panel.finalClipRegion.z : scrollview.panel.finalClipRegion.w;

		offsetNow += realOffset;
		if( offsetNow < offsetMin ){
			offsetNow = offsetMin;
		}
		else if ( offsetNow > offsetMax ){
			offsetNow = offsetMax;
		}

		if (realOffset > 0) {
			while ( true ) {
				if ( firstInfoIndex + ctrlCount >= infoCount ) {
					break;
				}
				// Integer division turns the first info index into its line index.
				float offsetShow = cellSize * (firstInfoIndex / maxPerLine);
				if ( offsetNow < offsetShow + cellSize * 1.5f ) {
					break;
				}

				int nShow = firstInfoIndex + ctrlCount;
				for( int i = nShow; i < nShow + maxPerLine; ++ i ) {
					if ( i >= infoCount ) {
						break;
					}
					++ firstInfoIndex;

					MoveBeginToEnd();
				}
			}
		}
		else if ( realOffset < 0) {
			while ( true ) {
				if ( firstInfoIndex <= 0 ) {
					break;
				}
				// Example: 200 cells, 600 panel, maxPerLine 1, firstInfoIndex 5, 5 controls gives
				// offsetShow = 1800, so a line moves back while offsetNow + 600 <= 1700.
				float offsetShow = cellSize * ((firstInfoIndex + ctrlCount - 1) / maxPerLine);
				if ( offsetNow + panelSize > offsetShow- cellSize * 0.5f ) {
					break;
				}

				// First info of the last shown line.
				int nShow = (firstInfoIndex + ctrlCount - 1) / maxPerLine * maxPerLine;
				for( int i = nShow; i < nShow + maxPerLine; ++ i ) {
					if ( i >= infoCount ) {
						break;
					}
					-- firstInfoIndex;

					MoveEndToBegin();
				}
			}
		}
	}

	/// <summary>
	/// firstInfoIndex is already advanced; the front control, bound to info n, moves to slot
	/// ctrlCount-1 and is bound to n+ctrlCount, so with 5 controls info 0 becomes info 5.
	/// </summary>
	void MoveBeginToEnd() {
		int info = ctrlList[0].infoIndex;
		
		UISuperListItemCtrl tmp = ctrlList[0];
		ctrlList.RemoveAt( 0 );
		ctrlList.Insert( ctrlCount - 1, tmp );
		SetData( ctrlCount -1, info + ctrlCount );
	}

	/// <summary>
	/// The index is read from the front before the last control moves there, so the moved control
	/// is bound to the info just before it.
	/// </summary>
	void MoveEndToBegin() {
		int info = ctrlList[0].infoIndex;

		UISuperListItemCtrl tmp = ctrlList[ctrlCount -1];
		ctrlList.RemoveAt( ctrlCount - 1 );
		ctrlList.Insert( 0, tmp );
		SetData( 0, info -1 );
	}
	#endregion

	#region Select
	int selectedInfoIndex = -1;
	/// <summary>
	/// Clamps infoIndex into range, returning -1 on an empty list, scrolls until the cell lies
	/// inside the panel, then moves the selection flag through the infos so bound controls update.
	/// </summary>
	public int SelectItem( int infoIndex ) {
		if(  infoCount <= 0 ) {
			return -1;
		}

		if ( infoIndex < 0 ) {
			infoIndex = 0;
		}
		else if ( infoIndex >= infoCount ) {
			infoIndex = infoCount - 1;
		}

		float focusPos = isHorizontal ? -infoList[infoIndex].cellPosition.x : - infoList[infoIndex].cellPosition.y;
		float panelSize = isHorizontal? scrollview.panel.finalClipRegion.z : scrollview.panel.finalClipRegion.w;
		float cellSize = isHorizontal ? cellWidth : cellHeight;
		
		if( varySize ) {
			cellSize = isHorizontal ? infoList[infoIndex].cellWidth : infoList[infoIndex].cellHeight;
		}

		if ( focusPos < offsetNow ) {
			moveOffset = focusPos - offsetNow;
			if( isHorizontal ) {
				scrollview.MoveRelative( new Vector3(moveOffset, 0, 0) );	
			}
			else {
				scrollview.MoveRelative( new Vector3(0, moveOffset, 0) );
			}
		}
		else if( focusPos + cellSize > offsetNow + panelSize ) {
			moveOffset = focusPos + cellSize - offsetNow - panelSize;
			if( isHorizontal ) {
				scrollview.MoveRelative( new Vector3(moveOffset, 0, 0) );	
			}
			else {
				scrollview.MoveRelative( new Vector3(0, moveOffset, 0) );
			}
		}
		else if( offsetNow > offsetMax ) {
			moveOffset = offsetMax - offsetNow;
			if( isHorizontal ) {
				scrollview.MoveRelative( new Vector3(moveOffset, 0, 0) );	
			}
			else {
				scrollview.MoveRelative( new Vector3(0, moveOffset, 0) );
			}
		}

		// 现在选择的Item
		if( selectedInfoIndex >= 0 && selectedInfoIndex < infoCount ) {
			infoList[selectedInfoIndex].Select( false );
		}

		selectedInfoIndex = infoIndex;
		infoList[selectedInfoIndex].Select( true );

		return selectedInfoIndex;
	}
	#endregion

	#region Check and Update

	/// <summary>
	/// These return the scroll view's direction flags, or false without a scroll view.
	/// </summary>
	bool CheckMoveLeft() {
		if (scrollview != null) {
			return scrollview.shouldLeftMove;
		}
		return false;
	}
	bool CheckMoveUp() {
		if (scrollview != null) {
			return scrollview.shouldUpMove;
		}
		return false;
	}
	bool CheckMoveDown() {
		if (scrollview != null) {
			return scrollview.shouldDownMove;
		}
		return false;
	}
	bool CheckMoveRight() {
		if (scrollview != null) {
			return scrollview.shouldRightMove;
		}
		return false;
	}

	/// <summary>
	/// Keeps the sign but raises the magnitude to at least MOVESPEED_MIN; zero stays zero, so 5
	/// becomes 20 and -5 becomes -20.
	/// </summary>
	void SetMoveSpeed( float speed ) {
		if( speed > 0 ) {
			if( speed < MOVESPEED_MIN ) {
			   speed = MOVESPEED_MIN;
			}
		}
		else if( speed < 0 ) {
			if( speed > -MOVESPEED_MIN ) {
				speed = -MOVESPEED_MIN;
			}
		}
		moveSpeed = speed;
	}

	/// <summary>
	/// Counts nRestrictWithinBounds down by one per frame. While isMoving, each frame takes one
	/// moveSpeed step toward moveOffset, shortening the last so moveOffset reaches 0: offset 30
	/// with speed 100 steps 30, and the next frame stops.
	/// </summary>
	void Update() {
		if (nRestrictWithinBounds > 0) {
			if (nRestrictWithinBounds == 1) {
				scrollview.RestrictWithinBounds( false );
			}
			--nRestrictWithinBounds;
		}

		if ( !isMoving ) {
			return;
		}

		if (moveOffset > 0) { // need right or up
			if( moveSpeed > moveOffset ) {
				moveSpeed = moveOffset;
			}

			if( scrollview.shouldRightMove ) {
				if (isHorizontal) {
					scrollview.MoveRelative(new Vector3(moveSpeed,0,0));
				} else {
					scrollview.MoveRelative(new Vector3(0,moveSpeed,0));
				}
			}
			
			moveOffset -= moveSpeed;
		}
		else if ( moveOffset < 0 ){ // need left or down
			if( moveSpeed < moveOffset ) {
				moveSpeed = moveOffset;
			}

			if ( isHorizontal ) {
				if( scrollview.shouldLeftMove ) {
					scrollview.MoveRelative( new Vector3( moveSpeed, 0, 0 ) );
				}
			}
			else {
				if (scrollview.shouldUpMove) {
					scrollview.MoveRelative(new Vector3(0,moveSpeed,0));
				}
			}
			
			moveOffset -= moveSpeed;
		}
		else {
			isMoving = false;
			moveSpeed = 0.0f;
		}
	}
	#endregion
}
