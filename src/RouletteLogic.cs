/*
 * Static roulette state: the slot rewards, personal and global reward logs, the rewards to animate
 * and the player's score. GetIndex finds which slot a won reward lands on, and isPlayYuanBaoAni
 * checks whether any reward to animate is of kind 2.
 */
using UnityEngine;
using System.Collections.Generic;
using Msg.ClientMessage;

public class RouletteLogic
{
    public static bool isRouletteUIShow = false;
    public static List<TurnTableRewardData> personAwardLogs = new List<TurnTableRewardData>();
    public static List<TurnTableRewardData> allAwardLogs = new List<TurnTableRewardData>();
    public static List<RewardItemData> roulettleDatas = new List<RewardItemData>();
    public static List<RewardItemData> playRewardDatas = null;
    public static int myOwnScore = 0;

    //从data1~data24 里 找index
    public static int GetIndex(RewardItemData item, int total)
    {
        // Null item or zero total gives -1.
        if (item == null || total == 0)
        {
            return -1;
        }
        int index = 0;
        foreach (RewardItemData data in roulettleDatas)
        {
            if (data.rewardKind == 2)
            {
                int diafomd = (total * data.rewardCount) / 10000;
                if (diafomd + 2 >= item.rewardCount &&
                    diafomd - 2 <= item.rewardCount)
                {
                    break;
                }
            }
            else if(item.rewardId == data.rewardId &&
                    item.rewardCount == data.rewardCount &&
                    item.rewardKind == data.rewardKind)
            {
                break;
            }
            ++index;
        }

        return index;
    }

    public static bool isPlayYuanBaoAni()
    {
        if (playRewardDatas == null)
        {
            return false;
        }

        foreach (RewardItemData item in playRewardDatas)
        {
            if (item.rewardKind == 2)
            {
                return true;
            }
        }

        return false;
    }
}
