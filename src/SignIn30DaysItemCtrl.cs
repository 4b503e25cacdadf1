/*
 * Fills one cell of the thirty-day sign-in grid from its SignIn30DaysData: the day title, that
 * day's reward from the thirty-day template, and the sign-in marks. The reward id and type stored
 * here are what SignInPanel reads when the cell is clicked.
 */
using UnityEngine;

public class SignIn30DaysItemCtrl : UISuperGridItemCtrl
{
    public UILabel signInTitle;
    public UIIconCtrl itemCtrl;
    public GameObject toSignMark; //可签到
    public GameObject signedMark; //已签到

    public SignIn30DaysData myData;

    public int itemId;
    public int itemType;
    int day;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        myData = (SignIn30DaysData)data.mDataBase;
        day = myData.day;
        signInTitle.text = string.Format(StormLocalization.Get("SignIn_XthDay"), myData.day);

        Days30CheckinsTemplateVO temp = Days30CheckinsTemplateVODataCenter.GetTemplateVO(day);
        if (temp != null)
        {
            // Normal sign-in shows the template's first regular item; any other type shows the
            // luxury item.
            if (myData.type == SignInLogic.NORMAL_SIGN_IN)
            {
                itemCtrl.SetInfo(temp.itemId1, temp.itemType1, temp.item1);
                itemId = temp.itemId1;
                itemType = temp.itemType1;
            }     
            else
            {
                itemCtrl.SetInfo(temp.luxuryItemId1, temp.luxuryItemType1, temp.luxuryItem1);
                itemId = temp.luxuryItemId1;
                itemType = temp.luxuryItemType1;
            }  
        }
        else
        {
            Debug.Log("Days30CheckinsTemplateVO id =  " + day + "is no found");
        }

        //设置签到标志
        toSignMark.SetActive( myData.status == 0 || myData.status == 3);
        // Status 1 alone shows the signed mark. Status 0 or 3 shows only the claimable mark, and
        // any other value shows neither.
        signedMark.SetActive(myData.status == 1);
    }
}
