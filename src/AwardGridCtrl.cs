/*
 * Lays out reward cells under this object as a grid, reusing the cells already pooled in
 * listAwardCtrl and creating new ones from prefabAwardCtrl only when the pool is too short. Both
 * list-based ShowAwards overloads first work out a starting x. They then place item i in column i
 * % itemPerLine and row i / itemPerLine and pass it its data. Finally they hide any leftover
 * pooled cells and reset the optional scroll view. ShowGiftItem turns a gift template's ten item
 * slots into RewardData and runs the same layout. The overload that takes clickFunc lays the grid
 * out first and then attaches the handler.
 */
using UnityEngine;
using System.Collections.Generic;
using Games.Item;
using Games.GlobeDefine;

public class AwardGridCtrl : MonoBehaviour {
	
	/// <summary>
	/// The column step is itemWidth + itemGap and the row step is itemHeight + lineGap, both in
	/// local units.
	/// </summary>
	public int itemWidth = 100;
	public int itemHeight = 100;

	/// <summary>
	/// Zero or negative means one unbounded row, because lineNum becomes 99999999.
	/// </summary>
	public int itemPerLine;
	public int lineGap;
	public int itemGap;

	public bool alignCenter = true;
	public bool showItemName = true;

	/// <summary>
	/// When true, newly created cells get a UIDragScrollView so dragging a cell moves the
	/// surrounding scroll view.
	/// </summary>
	public bool dargScrollView;

	public UIScrollView scrollView;

	/// <summary>
	/// Pool of cells in display order; cells past the current reward count are deactivated rather
	/// than destroyed, so a later call can reuse them.
	/// </summary>
	public List<AwardCtrl> listAwardCtrl = new List<AwardCtrl>();

	public GameObject prefabAwardCtrl;

	public void ShowAwards(List<RewardData> rewardList,AwardCtrl.ClickFunc clickFunc)
	{
		ShowAwards(rewardList);
		// Loops over the whole pool, so hidden leftover cells also receive clickFunc.
		foreach(AwardCtrl item in listAwardCtrl)
		{
			item.SetOnClickFunc(clickFunc);
		}
	}
	
	public void ShowAwards(List<RewardData> rewardList)
	{
		float x_start = 0f;
		// lineNum is the number of columns per row.
		int lineNum = itemPerLine > 0 ? itemPerLine : 99999999;
		if(alignCenter)
		{
			int actNum = lineNum;
			if(rewardList.Count < lineNum) 
			{
				actNum = rewardList.Count;
			}

			// Centers the first row around x = 0. For example, 3 items with width 100 and gap 10
			// give x_start = -(2)*110*0.5 = -110, so the columns sit at -110, 0 and 110. Every row
			// starts at this x, so a short last row lines up under the full rows on the left
			// instead of being centered.
			x_start = -(actNum - 1) * (itemWidth + itemGap) * 0.5f;
		}
		else 
		{
			// Without centering, the first column is shifted right by half a cell width.
			x_start = itemWidth * 0.5f;
		}

		int i;
		int line = 0; 
		int row = 0;
		for(i = 0; i < rewardList.Count; i++)
		{
			AwardCtrl awardCtrl = null;

			// Reuses a pooled cell and reactivates it in case an earlier, shorter call hid it.
			if(i < listAwardCtrl.Count)
			{
				listAwardCtrl[i].gameObject.SetActive(true);
				awardCtrl = listAwardCtrl[i];
			}
			else
			{
				GameObject award = Instantiate(prefabAwardCtrl) as GameObject;
				award.transform.parent = transform;
				// Setting parent keeps the world scale, so localScale is reset to 1 to keep cells
				// at their authored size under this grid.
				award.transform.localScale =  new Vector3(1,1,1);
				awardCtrl = award.GetComponent<AwardCtrl>();
				listAwardCtrl.Add(awardCtrl);

				if(dargScrollView && award.GetComponent<UIDragScrollView>() == null)
				{
					award.AddComponent<UIDragScrollView>();
				}
			}

			// For example, with itemPerLine 4 and i = 5 the cell goes to row 1, column 1. Its y is
			// -(itemHeight + lineGap), so rows grow downward.
			line = i / lineNum;
			row = i % lineNum;

			awardCtrl.transform.localPosition = new Vector3(x_start + row * (itemWidth + itemGap), -line * (itemHeight + lineGap), 0);
			awardCtrl.SetRewardData(rewardList[i], showItemName);
		}

		// i continues from rewardList.Count, so only surplus pooled cells are hidden.
		for(i = i; i < listAwardCtrl.Count; i++)
		{
			listAwardCtrl[i].gameObject.SetActive(false);
		}

		if(scrollView != null)
		{
			// Recalculates the scroll view's position after the content has changed.
			scrollView.ResetPosition();
		}
	}

	/// <summary>
	/// Same layout and pooling as the RewardData overload, but the cells are filled from
	/// LotteryRewardInfo entries.
	/// </summary>
	public void ShowAwards(List<LotteryRewardInfo> rewardList)
	{
		float x_start = 0f;
		int lineNum = itemPerLine > 0 ? itemPerLine : 99999999;
		if(alignCenter)
		{
			int actNum = lineNum;
			if(rewardList.Count < lineNum) 
			{
				actNum = rewardList.Count;
			}
			
			x_start = -(actNum - 1) * (itemWidth + itemGap) * 0.5f;
		}
		else 
		{
			x_start = itemWidth * 0.5f;
		}
		
		int i;
		int line = 0; 
		int row = 0;
		for(i = 0; i < rewardList.Count; i++)
		{
			AwardCtrl awardCtrl = null;
			
			if(i < listAwardCtrl.Count)
			{
				listAwardCtrl[i].gameObject.SetActive(true);
				awardCtrl = listAwardCtrl[i];
			}
			else
			{
				GameObject award = Instantiate(prefabAwardCtrl) as GameObject;
				award.transform.parent = transform;
				award.transform.localScale =  new Vector3(1,1,1);
				awardCtrl = award.GetComponent<AwardCtrl>();
				listAwardCtrl.Add(awardCtrl);

				if(dargScrollView)
				{
					award.AddComponent<UIDragScrollView>();
				}
			}
			
			line = i / lineNum;
			row = i % lineNum;
			
			awardCtrl.transform.localPosition = new Vector3(x_start + row * (itemWidth + itemGap), -line * (itemHeight + lineGap), 0);
			awardCtrl.SetRewardData(rewardList[i], showItemName);
		}
		
		for(i = i; i < listAwardCtrl.Count; i++)
		{
			listAwardCtrl[i].gameObject.SetActive(false);
		}

		if(scrollView != null)
		{
			scrollView.ResetPosition();
		}
	}

	public void ShowGiftItem(giftTemplateVO giftBag)
	{
		// A null gift leaves the grid as it was.
		if(giftBag == null)
			return;
		
		List<RewardData> rewardList = new List<RewardData>();
		RewardData reward; 

		// A slot whose item type is 0 is treated as empty and skipped. The filled slots keep their
		// 1 to 10 order, so empty slots leave no gaps in the grid.
		if(giftBag.itmeType1 != 0)
		{
			reward = new RewardData();
			reward.rewardId = giftBag.itmeID1;
			reward.rewardKind = giftBag.itmeType1;
			reward.rewardCount = giftBag.number1;
			rewardList.Add(reward);
		}
		if(giftBag.itmeType2 != 0)
		{
			reward = new RewardData();
			reward.rewardId = giftBag.itmeID2;
			reward.rewardKind = giftBag.itmeType2;
			reward.rewardCount = giftBag.number2;
			rewardList.Add(reward);
		}
		if(giftBag.itmeType3 != 0)
		{
			reward = new RewardData();
			reward.rewardId = giftBag.itmeID3;
			reward.rewardKind = giftBag.itmeType3;
			reward.rewardCount = giftBag.number3;
			rewardList.Add(reward);
		}
		if(giftBag.itmeType4 != 0)
		{
			reward = new RewardData();
			reward.rewardId = giftBag.itmeID4;
			reward.rewardKind = giftBag.itmeType4;
			reward.rewardCount = giftBag.number4;
			rewardList.Add(reward);
		}
		if(giftBag.itmeType5 != 0)
		{
			reward = new RewardData();
			reward.rewardId = giftBag.itmeID5;
			reward.rewardKind = giftBag.itmeType5;
			reward.rewardCount = giftBag.number5;
			rewardList.Add(reward);
		}
		if(giftBag.itmeType6 != 0)
		{
			reward = new RewardData();
			reward.rewardId = giftBag.itmeID6;
			reward.rewardKind = giftBag.itmeType6;
			reward.rewardCount = giftBag.number6;
			rewardList.Add(reward);
		}
		if(giftBag.itmeType7 != 0)
		{
			reward = new RewardData();
			reward.rewardId = giftBag.itmeID7;
			reward.rewardKind = giftBag.itmeType7;
			reward.rewardCount = giftBag.number7;
			rewardList.Add(reward);
		}
		if(giftBag.itmeType8 != 0)
		{
			reward = new RewardData();
			reward.rewardId = giftBag.itmeID8;
			reward.rewardKind = giftBag.itmeType8;
			reward.rewardCount = giftBag.number8;
			rewardList.Add(reward);
		}
		if(giftBag.itmeType9 != 0)
		{
			reward = new RewardData();
			reward.rewardId = giftBag.itmeID9;
			reward.rewardKind = giftBag.itmeType9;
			reward.rewardCount = giftBag.number9;
			rewardList.Add(reward);
		}
		if(giftBag.itmeType10 != 0)
		{
			reward = new RewardData();
			reward.rewardId = giftBag.itmeID10;
			reward.rewardKind = giftBag.itmeType10;
			reward.rewardCount = giftBag.number10;
			rewardList.Add(reward);
		}
		
		// If every slot is empty, the list is empty and all pooled cells are hidden.
		ShowAwards(rewardList);
	}

	//播放物品进背包的动画
	public void PlayItemIntoBagAnimation()
	{
		for(int i = 0; i < listAwardCtrl.Count; i++)
		{
			// Only cells active in the hierarchy animate, which means the ones showing the current
			// rewards, and none at all if the grid itself is inactive.
			if(listAwardCtrl[i].gameObject.activeInHierarchy)
			{
				listAwardCtrl[i].PlayItemIntoBagAnimation();
			}
		}
	}
}
