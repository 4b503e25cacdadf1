/*
 * Shows the player's owned ClubContribute item count and its icon. It subscribes to
 * CLUB_PERSONAL_INFO in Start, redraws on every update and unsubscribes in OnDestroy.
 */
using UnityEngine;


public class UIClubContributeCtrl : MonoBehaviour
{
    public UILabel contributeNum;
    public UIImageCtrl icon;

    void Start()
    {
        DynamicDataCenter.RequestData(EmDataType.CLUB_PERSONAL_INFO, ShowMoneyNum);
    }

    public void ShowMoneyNum(params object[] paras)
    {
        CommonItemInfoBundle commonItemInfoBundle = MaterialOriginPanel.GetCommonItemInfo((int)EItemType.ClubContribute, 0, true);
        contributeNum.text = commonItemInfoBundle.ownCount.ToString();
        icon.SetImage(commonItemInfoBundle.iconID);
    }

    void OnDestroy()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_PERSONAL_INFO, ShowMoneyNum);
    }
}
