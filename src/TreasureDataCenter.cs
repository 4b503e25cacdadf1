/*
 * Caches the last lottery list from the server and counts each entry's free-draw cooldown down on
 * the client. lastUpdateTreasureDataTimeLst keeps, per lottery id, the realtimeSinceStartup moment
 * at which that entry's freeCdTime was last correct. The update methods subtract the elapsed
 * milliseconds since that moment. When a countdown reaches zero, the entry is set to 0 and a fresh
 * list is requested with CG_Show_Lottery.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreasureDataCenter{
    private static GC_Show_Lottery_Msg treasureServerData = null;
	//对客户端每个抽奖缓存最后一次刷新CD时间
	public static Dictionary<int,float> lastUpdateTreasureDataTimeLst = new Dictionary<int, float>();

    public static GC_Show_Lottery_Msg GetTreasureServerData()
    {
        return treasureServerData;
    }

    public static void SetTreasureServerData(GC_Show_Lottery_Msg res)
    {
        treasureServerData = res;
		if(treasureServerData != null){
			// Every lottery id is stamped with the current time, so countdowns run from the moment
			// this message was stored.
			foreach (LotteryInfo lt in treasureServerData.lotteryList) {
				lastUpdateTreasureDataTimeLst[lt.id] = Time.realtimeSinceStartup;
			}
		}
        DynamicDataCenter.ReceiveData(EmDataType.TREASURE_INFO);

        //通知红点刷新状态
        RedPointManager.GetInstance().TreasureHaveFree();
        //免费抽取提示
        NotificationManager.GetInstance().NotifyFreeTreasure();
    }

    //更新单个抽取宝箱消息
    public static void UpdateTreasureServerData(GC_Lottery_Msg res)
    {
        // Only the matching entry's freeCdTime and leftTimes are copied in. The timestamp for
        // res.id is reset even if no entry matched.
        if (res != null && treasureServerData != null)
        {
            for (int i = 0; i < treasureServerData.lotteryList.Count; i++)
            {
                if (treasureServerData.lotteryList[i].id == res.id)
                {
                    treasureServerData.lotteryList[i].freeCdTime = res.freeCdTime;
                    treasureServerData.lotteryList[i].leftTimes = res.leftTimes;
                    break;
                }
            }
			lastUpdateTreasureDataTimeLst[res.id] = Time.realtimeSinceStartup;
            DynamicDataCenter.ReceiveData(EmDataType.TREASURE_INFO);
            //通知红点刷新状态
            RedPointManager.GetInstance().TreasureHaveFree();
        }
    }

    public static LotteryInfo GetLotteryInfo(int id){
        // Returns null when nothing is cached or no entry has this id.
        LotteryInfo itemInfo = null;
        if (treasureServerData != null)
        {
            foreach (LotteryInfo info in treasureServerData.lotteryList)
            {
                if (info.id == id)
                {
					itemInfo = info;
					break;
				}
			}
		}
		return itemInfo;
	}

	public static void UpdateAllTreasureCDInfo(){
		float curTime = Time.realtimeSinceStartup;
        if (treasureServerData != null && treasureServerData.lotteryList != null && lastUpdateTreasureDataTimeLst != null)
        {
			bool isReloadData = false;
			for (int i = 0; i < treasureServerData.lotteryList.Count; i++) {
				if (treasureServerData.lotteryList [i].freeCdTime > 0) {
					// The elapsed seconds are multiplied by 1000, so freeCdTime is counted in
					// milliseconds. For example, 5000 with 1.2 s elapsed becomes 3800. The lookup
					// needs a timestamp for each listed id, which SetTreasureServerData writes.
					treasureServerData.lotteryList[i].freeCdTime -= (long)((curTime - lastUpdateTreasureDataTimeLst [treasureServerData.lotteryList [i].id])*1000);
					// An exact 0 becomes -1 so that landing precisely on zero also counts as
					// expired below. For example, 1000 with 1.0 s elapsed gives 0, then -1, then a
					// reload.
					if(treasureServerData.lotteryList[i].freeCdTime == 0)
					{
					    treasureServerData.lotteryList[i].freeCdTime = -1;
					}
				}
				//加了个-1的标识当客户端对倒计时数据做了-1的刷新时发出刷新数据请求（重刷数据）
				if(treasureServerData.lotteryList[i].freeCdTime < 0)
				{
					// Expired entries are clamped to 0, and one reload request is sent after the
					// loop however many entries expired. Entries already at 0 trigger nothing.
					treasureServerData.lotteryList[i].freeCdTime = 0;
					isReloadData = true;
				}
				// Every entry is restamped, even one not counting down, so the next call subtracts
				// only the time since now.
				lastUpdateTreasureDataTimeLst[treasureServerData.lotteryList[i].id] = curTime;
			}
			if(isReloadData)
			{
			    LotteryCGMessage.CG_Show_Lottery(true);
			}
		}
	}

	public static void UpdateTreasureCDInfo(int id){
		float curTime = Time.realtimeSinceStartup;
		// Does nothing for an id without a stored timestamp. Unlike UpdateAllTreasureCDInfo, this
		// method sends the reload request at once.
		if (treasureServerData != null && treasureServerData.lotteryList != null && lastUpdateTreasureDataTimeLst != null && lastUpdateTreasureDataTimeLst.ContainsKey(id)) {
			for (int i = 0; i < treasureServerData.lotteryList.Count; i++) {
				if(treasureServerData.lotteryList[i].id == id){
					if (treasureServerData.lotteryList [i].freeCdTime > 0) {
						treasureServerData.lotteryList[i].freeCdTime -= (long)((curTime - lastUpdateTreasureDataTimeLst [id])*1000);
					    if(treasureServerData.lotteryList[i].freeCdTime == 0)
					    {
					        treasureServerData.lotteryList[i].freeCdTime = -1;
					    }
				    }
				    //加了个-1的标识当客户端对倒计时数据做了-1的刷新时发出刷新数据请求（重刷数据）
				    if (treasureServerData.lotteryList [i].freeCdTime < 0)
				    {
				       treasureServerData.lotteryList [i].freeCdTime = 0;
				       LotteryCGMessage.CG_Show_Lottery(true);
				    }
				    lastUpdateTreasureDataTimeLst[id] = curTime;
				    break;
				}
			}
		}
	}

	public static void RemoveAllDatas()
	{
		treasureServerData = null;
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.TREASURE_INFO);
		lastUpdateTreasureDataTimeLst.Clear();
	}
}
