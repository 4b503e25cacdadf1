/*
 * A grid cell for one infinite-tower floor reward. It fills up to three reward icons from the
 * template in order and hides the unused ones. It then shows exactly one of three buttons, based
 * on whether the player's highest cleared floor reaches the required floor and whether the reward
 * ID is among those already claimed. The get button sends a claim request for the stored reward
 * ID.
 */
using UnityEngine;


namespace Stage.InfiniteTower
{
    public class UIClimbAttainFloorRewardCtrl : UISuperGridItemCtrl
    {
        public UILabel labelFloor;
        public UIIconCtrl[] itemCtrlArray;
        public GameObject gotBtn;
        public GameObject getBtn;
        public GameObject substandardBtn;
        /// <summary>
        /// Stays -1 until SetInfo runs, after which it holds the ID of the last template shown.
        /// </summary>
        private int rewardID = -1;

        /// <summary>
        /// 刷新item信息
        /// </summary>
        /// <param name="data"></param>
        public override void SetInfo(UISuperGridItemInfo data)
        {
            LayerRewardTemplateVO vo = data.mDataBase as LayerRewardTemplateVO;
            rewardID = vo.ID;
            labelFloor.text = string.Format(StormLocalization.Get("InfiniteTower_AttainCondition"), vo.reachLayer);
            //奖励图标
            int num = 0;
            // Slots are filled in order and empty reward types are skipped. With types 3, 0 and 5,
            // the first two icons show rewards 1 and 3, and the loop below hides the rest.
            if (vo.itemType1 > 0)
            {
                itemCtrlArray[num++].SetInfo(vo.itemID1, vo.itemType1, vo.itemNum1);
            }
            if (vo.itemType2 > 0)
            {
                itemCtrlArray[num++].SetInfo(vo.itemID2, vo.itemType2, vo.itemNum2);
            }
            if (vo.itemType3 > 0)
            {
                itemCtrlArray[num++].SetInfo(vo.itemID3, vo.itemType3, vo.itemNum3);
            }
            for (int i = 0; i < itemCtrlArray.Length; ++i)
            {
                itemCtrlArray[i].gameObject.SetActive(i < num);
            }
            //状态
            int status = -1;
            // Status 2 means the floor is not reached, 1 means already claimed and 0 means
            // claimable. For example, reachLayer 30 with historymaxpass 25 gives status 2.
            if (vo.reachLayer > InfiniteTowerDataCenter.climbInfo.historymaxpass)            //不达标   
            {
                status = 2;
            }
            else
            {
                if (HasRewardGot(vo.ID))                                                      //已领取
                {
                    status = 1;
                }
                else                                                                        //可以领取
                {
                    status = 0;
                }
            }
            getBtn.SetActive(status == 0);
            gotBtn.SetActive(status == 1);
            substandardBtn.SetActive(status == 2);
        }

        /// <summary>
        /// Searches the claimed reward IDs one by one and returns false when the list is empty.
        /// </summary>
        public static bool HasRewardGot(int id)
        {
            foreach (int gotId in InfiniteTowerDataCenter.climbInfo.passrewardids)
            {
                if (id == gotId)
                {
                    return true;
                }
            }
            return false;
        }

        public void OnGetBtnClicked()
        {
            ClimbCGMessage.CG_Pass_Reward(rewardID);
        }
    }
}
