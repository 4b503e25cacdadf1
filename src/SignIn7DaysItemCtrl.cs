/*
 * Sets up one day row of the seven-day sign-in: its title, up to three template rewards, and which
 * mark fits the day's status. The claim button sends a seven-day sign-in through SignInLogic.
 */
using UnityEngine;

/// <summary>
/// 此脚步设置7日签到每项中的内容
/// </summary>
public class SignIn7DaysItemCtrl : MonoBehaviour
{
    public UILabel signInTitle;
    public UIIconCtrl[] itemCtrlArray = new UIIconCtrl[3];
    public GameObject signInBtn;
    public GameObject signedMark;
    public GameObject notSignedMark; 
    public GameObject expiredMark; //已过期
    public GameObject tomorrowMark; //明天可领

    int day;

    public void SetData(int d, int status)
    {
        day = d;
        // The day number is localized through the key Id_General_ plus the day, so day 3 uses
        // Id_General_3.
        signInTitle.text = string.Format(StormLocalization.Get("SignIn_XthDay"), StormLocalization.Get("Id_General_" + day));

        Days7CheckinsTemplateVO temp = Days7CheckinsTemplateVODataCenter.GetTemplateVO(d);
        if (temp != null)
        {
            itemCtrlArray[0].SetInfo(temp.itemId1, temp.itemType1, temp.item1);
            itemCtrlArray[1].SetInfo(temp.itemId2, temp.itemType2, temp.item2);
            itemCtrlArray[2].SetInfo(temp.itemId3, temp.itemType3, temp.item3);

            itemCtrlArray[0].gameObject.SetActive(true);
            itemCtrlArray[1].gameObject.SetActive(true);
            itemCtrlArray[2].gameObject.SetActive(true);
        }
        else
        {
            // Without a template, all three reward icons are hidden.
            itemCtrlArray[0].gameObject.SetActive(false);
            itemCtrlArray[1].gameObject.SetActive(false);
            itemCtrlArray[2].gameObject.SetActive(false);
        }

        // Progress of the first sign-in record counts the days already signed. With status 9, the
        // tomorrow mark shows only for the next day and the not-signed mark shows for the rest;
        // for example, progress 2 marks day 3 as tomorrow.
        int haveSignIn = SignInLogic.signInDataList[0].progress;

        //设置签到标志
        signInBtn.SetActive(status == 0);
        signedMark.SetActive(status == 1);
        expiredMark.SetActive(status == 2);
        notSignedMark.SetActive(status == 9 && !(haveSignIn + 1 == d));
        tomorrowMark.SetActive(status == 9 && haveSignIn + 1 == d);
    }

    public void OnSignInBtnClicked()
    {
        print ("OnSignInBtnClicked");
        SignInLogic.SignedIn(SignInLogic.SEVEN_DAYS_SIGN_IN);
    }

}
