/*
 * Drop-down for choosing a remembered account. It lists LoginManager.everLoginAccountLst in
 * gridDownList, writes the picked name into inputAccount in shortened form and keeps the full name
 * in accountStr. Expanding and collapsing play tweenGridScale forward or in reverse and turn the
 * arrow sprite to match.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIDropDownChooseList : MonoBehaviour
{
    public UIInput inputAccount;

    public UISprite spriteArrow;

    public UISuperGrid gridDownList;
    public GameObject prefabDownItem;

    public TweenScale tweenGridScale;

    /// <summary>
    /// Holds the full account name; inputAccount may show a shortened form, so code that needs the
    /// chosen account reads this field.
    /// </summary>
    public string accountStr;
     

    EmArrowStatus arrowDirectionStatus = EmArrowStatus.Down; // 方向箭头状态，默认为下，代表列表是收起状态
    public EmArrowStatus ArrowDirectionStatus
    {
        get
        {
            return arrowDirectionStatus;
        }
        // localRotation is a quaternion, so x is 0 with no turn and 1 after a 180 degree turn
        // about X. The arrow is rotated only when it is not already in the wanted pose, so setting
        // the same status twice does not flip it back.
        set
        {
            arrowDirectionStatus = value;

            if (arrowDirectionStatus == EmArrowStatus.Down)//下时老的状态是上
            {
                if (spriteArrow.transform.localRotation.x == 0f)
                {
                    spriteArrow.transform.Rotate(new Vector3(180f, 0f, 0f));
                }
            }
            else//上时老的状态是下
            {
                if (spriteArrow.transform.localRotation.x == 1f)
                {
                    spriteArrow.transform.Rotate(new Vector3(-180f, 0f, 0f));
                }
            }
        }
    }

	public void RefreshItemList(bool isRePosition)
	{
        gridDownList.SetInfoList<string>(LoginManager.everLoginAccountLst, prefabDownItem,false,isRePosition);
        gridDownList.SetCallBackFunction(this.gameObject, "SelectedOneItem", true);
    }


    /// <summary>
    /// Reached by name from the grid callback set in RefreshItemList. Picking an account also
    /// collapses the list.
    /// </summary>
    private void SelectedOneItem(UIItemChooseAccount accountItem)
    {
        inputAccount.value = MUtils.TruncateString(accountItem.accountName, 12, "...");
        accountStr = accountItem.accountName;
        OnArrowUpClicked();
    }

    /// <summary>
    /// Reached by SendMessage from the delete button in UIItemChooseAccount. Deleting the current
    /// login account also clears its saved password. If the deleted name was the one shown, the
    /// first remaining account takes its place, or empty text if none remain.
    /// </summary>
    private void OnDeleteOneItem(UIItemChooseAccount accountItem)
    {
        if (LoginManager.everLoginAccountLst.Contains(accountItem.accountName))
        {
            if (LoginManager.loginAccount == accountItem.accountName)
            {
                LoginManager.loginAccount = string.Empty;
                LoginManager.loginPassword = string.Empty;
                LoginManager.SavePlayerPrefs();
            }

            LoginManager.everLoginAccountLst.Remove(accountItem.accountName);
            LoginManager.SaveEverLoginAccountColPrefs();
        }
        if (accountStr == accountItem.accountName)
        {
            if (LoginManager.everLoginAccountLst.Count != 0)
            {
                inputAccount.value = MUtils.TruncateString(LoginManager.everLoginAccountLst[0], 12, "...");
                accountStr = LoginManager.everLoginAccountLst[0];
            }
            else
            {
                inputAccount.value = string.Empty;
                accountStr = string.Empty;
            }
        }
        RefreshItemList(false);
    }

    /// <summary>
    /// Works as a toggle: a collapsed list expands with a repositioned refresh, and an expanded one
    /// collapses.
    /// </summary>
    public void OnArrowDownClicked()
    {
        if (ArrowDirectionStatus == EmArrowStatus.Down)
        {
            ArrowDirectionStatus = EmArrowStatus.Up;
            RefreshItemList(true);
            tweenGridScale.Play();
        }
        else
        {
            OnArrowUpClicked();
        }
    }

    public void OnArrowUpClicked()
    {
        tweenGridScale.PlayReverse();
        ArrowDirectionStatus = EmArrowStatus.Down;
    }



}
