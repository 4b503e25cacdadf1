/*
 * Edits the club name and club mark, validates the input and sends the rename request. Opening
 * with two strings (name, mark) prefills from them; otherwise it prefills from
 * ClubDataCenter.clubInfo and shows the diamond cost only when the club already has both a name
 * and a flag. The public static instance is set on open and cleared on close, so other code can
 * reach the open panel. A name's prefix up to the first '.' is stripped for editing.
 */
using UnityEngine;

/// <summary>
/// 改名
/// </summary>
public class ClubNamePanel : UIPanelCtrlBase
{
    public GameObject objCost;
    public UILabel labelCost;
    public UIInput inputName;
    public UIInput inputClubMark;

    public static ClubNamePanel instance;
    protected override void _OnOpen(params object[] obj)
    {
        instance = this;

        // Prefilling from arguments skips the cost display, which keeps its previous state.
        if (obj != null && obj.Length == 2)
        {
            string mergedName = (string)obj[0];
            string mergedClubMark = (string)obj[1];

            // A split limit of 2 keeps everything after the first dot: "S3.Dragons.X" gives
            // "Dragons.X", and a name with no dot is used whole.
            string[] strParts = mergedName.Split(new char[] { '.' }, 2);
            string newClubName = (strParts.Length > 1) ? strParts[1] : mergedName;

            RefreshName(newClubName, mergedClubMark);
            return;
        }
        // An empty current name or flag means the naming is free, so no cost is shown; the diamond
        // check in OnOkBtnClicked uses the same condition.
        if (string.IsNullOrEmpty(ClubDataCenter.clubInfo.clubName) || string.IsNullOrEmpty(ClubDataCenter.clubInfo.clubFlag))
        {
            objCost.gameObject.SetActive(false);
        }
        else
        {
            objCost.gameObject.SetActive(true);
            labelCost.text = StaticDataCenter.GetClubConstVO().costMoney.ToString();
        }

        string[] splitClubName = ClubDataCenter.clubInfo.clubName.Split(new char[] { '.' }, 2);
        inputName.value = (splitClubName.Length > 1) ? splitClubName[1] : ClubDataCenter.clubInfo.clubName;

        inputClubMark.value = ClubDataCenter.clubInfo.clubFlag;
    }

    void RefreshName(string clumName, string clubMark)
    {
        inputName.value = clumName;
        inputClubMark.value = clubMark;
    }

    protected override void _OnClose()
    {
        instance = null;
    }

    protected override void _OnPause()
    {

    }

    protected override void _OnResume()
    {

    }

    /// <summary>
    /// Checks run in order (empty name, empty mark, name length, mark length, unchanged, diamonds),
    /// and the first one that fails shows its tip and stops.
    /// </summary>
    public void OnOkBtnClicked()
    {
        string clubNameStr = inputName.value;
        string clubMarket = inputClubMark.value;

        if (string.IsNullOrEmpty(clubNameStr))
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ClubRename_NoInput"), true);
            return;
        }

        if (string.IsNullOrEmpty(clubMarket))
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ClubMark_NoInput"), true);
            return;
        }

        // Length comes from MUtils.GetCharactorCount, compared with the club_name_max constant;
        // the mark uses club_name_symbol_max.
        if (MUtils.GetCharactorCount(clubNameStr) > StaticDataCenter.GetConstVO().club_name_max)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ClubRename_WordCountLimit"), true);
            return;
        }

        if (MUtils.GetCharactorCount(clubMarket) > StaticDataCenter.GetConstVO().club_name_symbol_max)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ClubMark_WordCountLimit"), true);
            return;
            
        }

        string[] splitClubName = ClubDataCenter.clubInfo.clubName.Split(new char[] { '.' }, 2);
        // Compares with the current name minus its prefix (the whole name when there is no dot),
        // so resubmitting what was prefilled, with the same mark, is rejected.
        if (clubNameStr.Equals((splitClubName.Length > 1) ? splitClubName[1] : splitClubName[0]) &&
            clubMarket.Equals(ClubDataCenter.clubInfo.clubFlag))
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ClubRename_SameWithCur"), true);
            return;
        }

        // Only a paid rename checks diamonds; when the balance is below costMoney, it opens
        // MaterialOriginPanel for diamonds instead of sending.
        if (!string.IsNullOrEmpty(ClubDataCenter.clubInfo.clubName) && !string.IsNullOrEmpty(ClubDataCenter.clubInfo.clubFlag)
            && RoleDataCenter.roleInfoData.roleResBean.diamond < StaticDataCenter.GetClubConstVO().costMoney)
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, EItemType.Diamond);
            return;
        }



        ClubCGMessage.CG_Modify_Club_Name(clubNameStr, clubMarket, RoleDataCenter.roleInfoData.roleInfoBean.clubId);
    }

    public void OnNameSucceed()
    {
        CloseClick();
        UIPopTipsManager.PopText(StormLocalization.Get("ClubRename_Success"), true);
    }

    public void OnBtnRandomNameClicked()
    {
        ClubCGMessage.CG_ReFresh_Club_Name();
    }
}
