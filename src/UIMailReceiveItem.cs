/*
 * Grid cell showing one reward in the mail claim panel. Both SetInfo and Refresh pass the reward
 * to the cell's AwardCtrl with the same false flag.
 */
using UnityEngine;

public class UIMailReceiveItem : UISuperGridItemCtrl
{
    public AwardCtrl awardCtrl;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);

        RewardData rewardData = data.mDataBase as RewardData;
        // Grid data holding something other than RewardData leaves the cell as it was.
        if (rewardData != null)
        {
            awardCtrl.SetRewardData(rewardData, false);
        }
    }

    public void Refresh(RewardData rewardData)
    {
        awardCtrl.SetRewardData(rewardData, false);
    }
}
