/*
 * Recycled grid inside an NGUI UIScrollView: it keeps only enough item objects to fill the panel
 * plus two lines and rebinds them to entries of itemInfoList as the view scrolls. SetInfoList
 * wraps the data, sizes the pool and binds it, then Reposition precomputes every entry's position,
 * the scroll bounds and the drag collider, and ResetPosition records where scrolling starts.
 * Moving, hooked to the scroll view in OnEnable, compares the scrolled distance with line
 * thresholds and moves objects between the pool's ends. Throughout, itemObjList[k] is bound to
 * entry firstItemInfoIndex + k.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


[AddComponentMenu("NGUI/Interaction/SuperGrid")]
[ExecuteInEditMode]
public class UISuperGrid : MonoBehaviour
{
	/// <summary>
	/// Called with the data index just bound, or with the last bound index after SetInfoList.
	/// </summary>
	public delegate void OnShowItem( int dataIndex );

	public const float MAX_MOVE_SPEED = 100;
	public const int MAX_EXISTING_ROWS = 12;

	public OnShowItem onShowItem; 

	/// <summary>
	/// With isHorizontally the grid fills maxPerLine items down each column and scrolls along x;
	/// otherwise it fills maxPerLine across each row and scrolls along y.
	/// </summary>
	public int maxPerLine = 1; // 每行最大显示数量，1表示从上往下或从左往右排列   
    public bool isHorizontally = false; // 如果一行超过maxPerLine，水平还是垂直显示
    public float cellWidth = 200f;
    public float cellHeight = 200f;
	/// <summary>
	/// When set, each item is laid out one per line using its own cell size, and the pool holds one
	/// object per entry.
	/// </summary>
	public bool varyHeight = false;

	public List<GameObject> itemObjList = new List<GameObject>();	//实例化出的game object对象
	public List<UISuperGridItemInfo> itemInfoList = new List<UISuperGridItemInfo>();	//数据列表

	public string functionName;
	public bool autoSelect = true;
	private int selectedIndex = -1;

	public int objectCount = 0;//最多的显示条目数
	public int itemInfoCount = 0;//用户的条目数
	public int lastShowIndex = 0;

	private int firstItemInfoIndex = 0; //当前显示的第一个itemInfo

	/// <summary>
	/// The panel clip x or y recorded by ResetPosition; GetCurrentOffset measures scrolling from
	/// it.
	/// </summary>
	private bool dragPanelClipRangeInitialized = false;
	private float dragPanelClipRangeStart = 0; //滚动框开始显示区域坐标

	/// <summary>
	/// gridOffset is the scrolled distance clamped between gridOffsetTop and gridOffsetBottom, the
	/// content length minus the panel size.
	/// </summary>
	private float gridOffset = 0;
	private float gridOffsetTop = 0;//最高上边界0
	private float gridOffsetBottom = 0;//最大下边界

	public bool useGridCollider = false; //是否为grid设置面碰撞，提供drag操作
	private BoxCollider gridCollider;

	private UIScrollView _scrollview;
	public UIScrollView scrollview
	{
		get
		{
			if( null == _scrollview )
			{
				// Looked up once in the parents, turning off smoothDragStart on the first lookup.
				_scrollview = NGUITools.FindInParents<UIScrollView>( gameObject );
				_scrollview.smoothDragStart = false;
			}
			return _scrollview;
		}
	}

	/// <summary>
	/// A different element type clears all wrappers and forces a reset to the first entry.
	/// </summary>
	System.Type infoType;

	void OnEnable() 
	{
		scrollview.onMoving += new UIScrollView.OnMoving( this.Moving );	
	}

	void OnDisable() 
	{
		// A new delegate with the same target and method compares equal, so this removes the
		// handler added in OnEnable.
		scrollview.onMoving -= new UIScrollView.OnMoving( this.Moving );
    }

	/// <summary>
	/// Grows as the view moves toward the end: with a start of 0 and a vertical clip y of -250 it
	/// returns 250. It is 0 until ResetPosition has run.
	/// </summary>
	float GetCurrentOffset()
	{
		if( !dragPanelClipRangeInitialized )
		{
			return 0;
		}

		if( isHorizontally )
		{
			return scrollview.panel.finalClipRegion.x  - dragPanelClipRangeStart;
		}
		else
		{
			return dragPanelClipRangeStart - scrollview.panel.finalClipRegion.y;
		}


	}

	/// <summary>
	/// Reaches only the objects now in the pool; objects SetInfoList creates later get no callback.
	/// </summary>
	public void SetCallBackFunction(GameObject handle, string fun, bool isClickFun = true )
    {
		foreach( GameObject obj in itemObjList)
		{
			UISuperGridItemCtrl cmp = obj.GetComponent<UISuperGridItemCtrl>();
			if(cmp != null)
			{
				cmp.SetCallback(handle, fun, isClickFun);
			}
		}
    }

	public void ClearObjList()
	{
		for( int i=0; i < itemObjList.Count;i++ )
		{
			GameObject.Destroy( itemObjList[i] );
		}
		itemObjList.Clear();
	}
	
	/// <summary>
	/// bResetPos true shows the list from its first entry; false keeps the current first entry
	/// where the new count allows.
	/// </summary>
	public void SetInfoList<T>( List<T> infoList, GameObject prefab, bool varyH = false, bool bResetPos = false )
	{
		varyHeight = varyH;

		if( infoType != typeof(T) )
		{
			bResetPos = true;
			itemInfoList.Clear();
			infoType = typeof(T);
		}

		if( bResetPos )
		{
			firstItemInfoIndex = 0;
		}

		//1、新数据放在列表中，放入需要显示的本地数据
		if( null == infoList )  
		{
			itemInfoCount = 0;
		}
		else
		{
			itemInfoCount = infoList.Count;
		}
		
		// Wrappers only grow; those past itemInfoCount stay in the list but are ignored.
		if( itemInfoList.Count < itemInfoCount )
		{
			for( int i=itemInfoList.Count; i < itemInfoCount;i++ )
			{
				UISuperGridItemInfo info = new UISuperGridItemInfo();

				itemInfoList.Add( info );
			}
		}

		for( int i=0; i < itemInfoCount; i++ )
		{
			// With a null list itemInfoCount is 0, so this loop never indexes it.
			itemInfoList[i].mDataBase = infoList[i];
			itemInfoList[i].mPosition = Vector3.zero;
			itemInfoList[i].bSelectedState = false;
		}


		//2、新数据放在列表后，调整显示obj数量
		if( varyHeight )
		{
		    maxPerLine = 1; 
			objectCount = itemInfoCount;
		}
		else
		{
			//滚动框的高度对应显示的行数
			if( isHorizontally ) //水平显示是该显示多少列
			{
				objectCount = (int)( ( scrollview.panel.finalClipRegion.z + cellWidth - 1f )/cellWidth + 2 ) * maxPerLine;
			}
			else//垂直显示
			{
				// Visible lines rounded up plus two spare lines, per line width: panel height 500,
				// cellHeight 200, maxPerLine 2 gives (699/200 + 2) = 5.495, cast to 5, times 2 =
				// 10 objects.
				objectCount = (int)( ( scrollview.panel.finalClipRegion.w + cellHeight - 1f ) / cellHeight + 2 ) * maxPerLine;
			}

			if( objectCount > itemInfoCount )
			{
				objectCount = itemInfoCount;
			}
		}

		//对象池的个数只会增多，简单变长
		if( objectCount > itemObjList.Count )
		{
			for( int i=itemObjList.Count; i < objectCount; i++ )
			{
				GameObject itemObj = (GameObject)GameObject.Instantiate( prefab );
				CreateItems( itemObj, i );
			}
		}
		else//对象池减小时，实例化的对象就需要Destroy，避免无限变大
		{
			int delCount = itemObjList.Count - objectCount;

			for( int i=0; i< delCount; i++ )
			{
				// Surplus objects are always taken from index objectCount, so the first ones stay.
				GameObject.Destroy( itemObjList[objectCount] );
				itemObjList.RemoveAt( objectCount );
			}
		}

		if( !bResetPos && firstItemInfoIndex + itemObjList.Count > itemInfoCount )
		{
			// Pulls the window back so it ends at the last entry: first 20, pool 10, count 25
			// gives 20 - 5 = 15, floored at 0.
			firstItemInfoIndex = firstItemInfoIndex - ( firstItemInfoIndex + itemObjList.Count - itemInfoCount );
			firstItemInfoIndex = firstItemInfoIndex < 0 ? 0 : firstItemInfoIndex;
		}

		//3、根据对象池数量，设置这些数据
		for( int i=0; i < itemObjList.Count; i++ )
		{
			// SetData skips data indices at or past itemInfoCount, so such objects keep their
			// previous binding.
			SetData( i, i + firstItemInfoIndex );
		}

		if( onShowItem != null )
		{
			onShowItem( firstItemInfoIndex + itemObjList.Count - 1 );
		}

		Reposition( bResetPos );
	}

	/// <summary>
	/// Computes the position of every entry, not only bound ones, so later recycling can place
	/// objects from itemInfoList alone.
	/// </summary>
	void Reposition( bool resetPos )
	{
        dragPanelClipRangeInitialized = false;

		int hXMove = 0;
		int hYMove = 0;
		float zValue = 0;
		// Lines rounded up: 7 entries at 3 per line give 3.
		int gridRow = (itemInfoCount + maxPerLine - 1 ) / maxPerLine;
		float planeUpX = 0;
		float planeUpY = 0;
		float width = 0;
		float height = 0;

		//确定grid界限
		Vector3 trans = transform.localPosition;
		gridOffsetTop = 0;
		gridOffsetBottom = 0;
		zValue = trans.z - 1;

		for( int i = 0; i < itemInfoCount; i++ )
		{
		
			// Positions accumulate each item's own size along the scroll axis, with
			// gridOffsetBottom as the running total; itemObjList[i] matches entry i because the
			// pool covers every entry here.
			if( varyHeight )
			{
				// True only before the first item is placed, so the collider corner comes from the
				// first item's size.
				if( gridOffsetBottom == 0 )
				{
                    width = itemObjList[i].GetComponent<UISuperGridItemCtrl>().cellWidth;
                    height = itemObjList[i].GetComponent<UISuperGridItemCtrl>().cellHeight;

                    planeUpX = -width * 0.5f;
                    planeUpY = height * 0.5f;
				}

				if( isHorizontally )
				{
					itemObjList[i].transform.localPosition = itemInfoList[i].mPosition = new Vector3( gridOffsetBottom, 0, zValue );

					gridOffsetBottom += itemObjList[i].GetComponent<UISuperGridItemCtrl>().cellWidth;

				}
				else
				{
					itemObjList[i].transform.localPosition = itemInfoList[i].mPosition = new Vector3( 0, -gridOffsetBottom, zValue);

					gridOffsetBottom += itemObjList[i].GetComponent<UISuperGridItemCtrl>().cellHeight;
				}
			}
			else
			{
				itemInfoList[i].mPosition = new Vector3( cellWidth * hXMove, -cellHeight * hYMove, zValue );

				if( isHorizontally )
				{
					//垂直显示几列+1
					if(	( ++hYMove ) >= maxPerLine && maxPerLine > 0 )
					{
						hYMove = 0;
						hXMove++;
					}
				}
				else
				{
					if(	( ++hXMove ) >= maxPerLine && maxPerLine > 0 )
					{
						hXMove = 0;
						hYMove++;
					}
				}
				// Only entries inside the bound window move a pooled object, at pool index i -
				// firstItemInfoIndex.
				if( i >= firstItemInfoIndex && i < firstItemInfoIndex + objectCount )
				{
					itemObjList[i-firstItemInfoIndex].transform.localPosition = itemInfoList[i].mPosition;
				}
			}

		}//for
		
		if( isHorizontally )
		{
			if( varyHeight )
			{
                width = gridOffsetBottom;
                gridOffsetBottom -= scrollview.panel.finalClipRegion.z;
			}
			else
			{
				gridOffsetBottom = cellWidth * ( itemInfoCount + maxPerLine - 1 ) / maxPerLine - scrollview.panel.finalClipRegion.z;//界限不能比实际显示的框少

                planeUpX = -cellWidth * 0.5f;
                planeUpY = cellHeight * 0.5f;
                width = cellWidth * (gridRow);
                height = cellHeight * maxPerLine;
            }
		}
		else
		{
			if( varyHeight )
			{
                height = gridOffsetBottom;
                gridOffsetBottom -= scrollview.panel.finalClipRegion.w;
			}
			else 
			{
				// Example: 25 entries, 2 per line, cellHeight 100 and panel height 500 give 100 *
				// 26 / 2 - 500 = 800. The division is in floats, so it is not a rounded line
				// count.
				gridOffsetBottom = cellHeight * ( itemInfoCount + maxPerLine - 1 ) / maxPerLine - scrollview.panel.finalClipRegion.w;//界限不能比实际显示的框少

                planeUpX = -cellWidth * 0.5f;
                planeUpY = cellHeight * 0.5f;
                width = cellWidth * maxPerLine;
                height = cellHeight * (gridRow);
			}
		}

		if( useGridCollider && gridCollider == null )
		{
			gridCollider = GetComponent<BoxCollider>();
			if( gridCollider == null )
			{
				gridCollider = gameObject.AddComponent<BoxCollider>();
			}

			//创建一个drag，在grid事件都会传递给drag，避免失去拖拽控制
			if( GetComponent<UIDragScrollView>() == null )
			{
				gameObject.AddComponent<UIDragScrollView>();
			}
		}

		if( gridCollider != null )
		{
            gridCollider.size = new Vector3(width, height, 1f);
            // planeUpX and planeUpY are the top-left corner of the first cell, taking cells as
            // centered on their positions, so the box covers the whole content from there.
            gridCollider.center = new Vector3(planeUpX + width* 0.5f, planeUpY - height * 0.5f, 1f);
		}

		// Content shorter than the panel has no scroll range: the view is reset and Moving skips
		// all recycling.
		if( gridOffsetBottom < 0 )
		{
			resetPos = true;
			gridOffsetBottom = 0;
		}

		ResetPosition( resetPos );
	}

	void ResetPosition( bool bReset = true )
	{
		// Without a reset only the flag is set, keeping the previous clip start and first entry.
		if( !bReset )
		{
			dragPanelClipRangeInitialized = true;
			return;
		}

		if( scrollview.gameObject.activeInHierarchy )
		{
			scrollview.ResetPosition();
		}
		dragPanelClipRangeInitialized = true;

		if( isHorizontally )
		{
			// Recorded after the scroll view reset, so offsets count from the start of the
			// content.
			dragPanelClipRangeStart = scrollview.panel.finalClipRegion.x;
		}
		else
		{
			dragPanelClipRangeStart = scrollview.panel.finalClipRegion.y;
		}

		firstItemInfoIndex = 0;
		gridOffset = 0;
	}

	void DragFinish()
	{
		// Keeps the stored offset inside the scroll range even when the view has overshot.
		gridOffset = GetCurrentOffset();

		if( gridOffset < gridOffsetTop )
		{
			gridOffset = gridOffsetTop;
		}
		else if( gridOffset > gridOffsetBottom )
		{
			gridOffset = gridOffsetBottom;
		}
	}
	
	void Moving( Vector3 offset )
	{
		if( gridOffsetBottom == 0 )
		{
			return;
		}

		// Positive means moving toward the end of the list on either axis.
		float deltaOffset = isHorizontally ? -offset.x : offset.y;

		gridOffset = GetCurrentOffset();

		if( gridOffset < gridOffsetTop )
		{
			gridOffset = gridOffsetTop;
		}
		else if( gridOffset > gridOffsetBottom )
		{
			gridOffset = gridOffsetBottom;
		}

		//左滑移出第一行，移进上面一行
		if( deltaOffset > 0 )  //左滑
		{
			// Loops so a fast drag that skips several lines in one event recycles all of them.
			while(true)
			{
				if( firstItemInfoIndex + objectCount >= itemInfoCount )
				{
					return;
				}

				if( isHorizontally )
				{
					float leftGridOffsetCheck = cellWidth * ( firstItemInfoIndex / maxPerLine );
					
					if( gridOffset < leftGridOffsetCheck + cellWidth * 1.5f )
					{
						return;
					}
				}
				else
				{
					float topGridOffsetCheck = cellHeight * ( firstItemInfoIndex / maxPerLine );

					if( gridOffset < topGridOffsetCheck + cellHeight * 1.5f )
					{
						return;
					}
				}
					
				// Moves at most one line, stopping at the last entry so a partial final line is
				// handled.
				int check = firstItemInfoIndex + objectCount;
				for( int i= check; i < check + maxPerLine; i++ )
				{
					if( i >= itemInfoCount  )
					{
						break;
					}
					firstItemInfoIndex++;

					MoveTopToEnd();
				}
			}

		}
		//右滑移出最后一行，移进上面一行
		else if( deltaOffset < 0 )//右滑
		{
			while(true)
			{
				
				if( firstItemInfoIndex <= 0 )
				{
					return;
				}
				int startLine = ( firstItemInfoIndex + objectCount - 1 ) / maxPerLine; //last row

				if( isHorizontally )
				{
					float rightGridOffsetCheck = cellWidth * ( startLine );

					// Recycles backward only while the far edge of the view is more than half a
					// cell short of that last line.
					if( gridOffset + scrollview.panel.finalClipRegion.z > rightGridOffsetCheck - cellWidth * 0.5f )
					{
						return;
					}
				}
				else
				{
					float bottomGridOffsetCheck = cellHeight * ( startLine );

					if( gridOffset + scrollview.panel.finalClipRegion.w > bottomGridOffsetCheck - cellHeight * 0.5f )
					{
						return;
					}
				}

				int check = startLine * maxPerLine;
				for( int i= check; i < check + maxPerLine; i++ )
				{
					if( i >= itemInfoCount )
					{
						break;
					}
					
					firstItemInfoIndex--;
					MoveEndToTop();
				}
				
				
			}//end while
		}
	}

	/// <summary>
	/// Moves the first object to the end and binds it to the entry after the previous last: first
	/// bound 4 with a pool of 10 binds entry 14. Its position comes from the precomputed info.
	/// </summary>
	void MoveTopToEnd()
	{
		//List的首元素放到尾部，依次后移
		int firstIndex = itemObjList[0].GetComponent<UISuperGridItemCtrl>().nDataIndex;
		GameObject go = itemObjList[0];
		itemObjList.RemoveAt( 0 );
		itemObjList.Add( go );
		
		SetData( itemObjList.Count -1, firstIndex + itemObjList.Count );

		//越界事件判断
		if( onShowItem != null )
		{
			onShowItem( (firstIndex + itemObjList.Count) );
		}
	}


	/// <summary>
	/// Moves the last object to the front and binds it to the entry before the previous first.
	/// </summary>
	void MoveEndToTop()
	{
		//List的尾元素放到首部，依次前移
		int firstIndex = itemObjList[0].GetComponent<UISuperGridItemCtrl>().nDataIndex;
		GameObject go = itemObjList[itemObjList.Count - 1];
		itemObjList.RemoveAt( itemObjList.Count - 1 );
		itemObjList.Insert( 0, go );
		
		SetData( 0, firstIndex - 1 );

		//越界事件判断
		if( onShowItem != null )
		{
			onShowItem( firstIndex - 1 );
		}
	}
	
	//初始化预设的数据
	void CreateItems( GameObject obj, int objectCount )
	{		
		obj.transform.parent = transform;
		obj.transform.localScale = new Vector3( 1, 1, 1 );

		BoxCollider cmp = obj.GetComponent<BoxCollider>();
		if( cmp != null )
		{
			cmp.size = new Vector3( cellWidth, cellHeight, cmp.size.z );
		}

		itemObjList.Add( obj );
		
	}
	
	//设置已实例化的对象的数据
	void SetData( int objIndex, int dataIndex )
	{
		// An out-of-range index leaves the object's name, binding and position as they were.
		if( !( dataIndex < itemInfoCount ) )
		{
			return;
		}

		GameObject itemObj = itemObjList[ objIndex ];
		itemObj.name = dataIndex.ToString();
		
		UISuperGridItemCtrl cmp = itemObj.GetComponent<UISuperGridItemCtrl>();
		if( cmp == null )
		{
			// A prefab without a controller gets the base class, whose SetInfo does nothing.
			cmp = itemObj.AddComponent<UISuperGridItemCtrl>();
		}
		cmp.nDataIndex = dataIndex;

		UISuperGridItemInfo info = itemInfoList[dataIndex];

		// Written before SetInfo, so an override can replace them with the item's own size, which
		// the varyHeight layout reads.
		cmp.cellWidth = cellWidth;
		cmp.cellHeight = cellHeight;

		cmp.SetInfo( info );
		

		BoxCollider boxColldier = itemObj.GetComponent<BoxCollider>();
		if( boxColldier != null )
		{
			boxColldier.size = new Vector3( cmp.cellWidth, cmp.cellHeight, boxColldier.size.z );
		}

        // info.mPosition is zero until Reposition fills it.
        itemObj.transform.localPosition = info.mPosition;
	}

	/// <summary>
	/// Scrolls just far enough to bring the entry into view, then records the selection in the data
	/// and on pooled objects.
	/// </summary>
	public void SelectItem( int index )
	{
		if( index < 0 || index >= itemInfoCount )
		{
			Debug.LogError( "SelectItem(" + index + ") failed, out of range 0-" + itemInfoCount );
			return;
		}
		// Entry 0 just resets the view to the start.
		if( index > 0 )
		{
			if( isHorizontally )
			{
			    float x = itemInfoList[index].mPosition.x;
				float newCellWidth = cellWidth;
				if (varyHeight) 
				{
					// In varyHeight mode pool index equals data index.
					newCellWidth = itemObjList[index].GetComponent<UISuperGridItemCtrl>().cellWidth;

				}
				if (x < gridOffset) 
				{
					float deltaX = x - gridOffset;
					scrollview.MoveRelative( new Vector3( -deltaX, 0, 0 ) );
			    } 
				else if (x + newCellWidth > gridOffset + scrollview.panel.finalClipRegion.z) 
				{
					float deltaX = x + newCellWidth - gridOffset - scrollview.panel.finalClipRegion.z;
					scrollview.MoveRelative( new Vector3( -deltaX, 0, 0 ) );
			    }

			}
			else
			{
				float y = -itemInfoList[index].mPosition.y;
				float newCellHeight = cellHeight;
				if (varyHeight) 
				{
					newCellHeight = itemObjList[index].GetComponent<UISuperGridItemCtrl>().cellHeight;
				}
				if (y < gridOffset) 
				{
					float deltaY = y - gridOffset;
					scrollview.MoveRelative( new Vector3( 0, deltaY, 0 ) );
				} 
				else if (y + newCellHeight > gridOffset + scrollview.panel.finalClipRegion.w) 
				{
					float deltaY = y + newCellHeight - gridOffset - scrollview.panel.finalClipRegion.w;
					scrollview.MoveRelative( new Vector3( 0, deltaY, 0 ) );
				}
			}
		}
		else
		{
			scrollview.ResetPosition();
		}



		// The previous selection is cleared in its data so a later rebind does not show it
		// selected.
		if( selectedIndex > -1 && selectedIndex < itemInfoCount )
        {
            itemInfoList[selectedIndex].bSelectedState = false;
        }

		selectedIndex = index;
		itemInfoList[index].bSelectedState = true;


		// Only pooled objects are refreshed; entries bound later carry bSelectedState in the info
		// passed to SetInfo.
		foreach( GameObject go in itemObjList )
		{
			UISuperGridItemCtrl cmp = go.GetComponent<UISuperGridItemCtrl>();
			
			if( cmp.nDataIndex == selectedIndex )
			{
				cmp.SetSelectedState( true );
			}
			else
			{
				cmp.SetSelectedState( false );
			}
		}
    }

	//根据itemInfo的index,取得实例化的对象, 没找到返回null
	public GameObject GetItemObjectByDataIndex( int index )
	{
		if( index < 0 || index >= itemInfoCount )
		{
            return null;
		}
		
		// Maps a data index into the bound window; entries outside it have no object.
		int showIndex = index - firstItemInfoIndex;
		if( showIndex < 0 || showIndex >= itemObjList.Count )
		{
			return null;
		}

		return itemObjList[showIndex];
    }
}
