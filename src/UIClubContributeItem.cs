/*
 * Fills one contribution row from a ClubContributionData and handles its contribute button. The
 * row shows the score, club exp and personal offer the contribution grants, plus the item cost. A
 * VIP requirement above the player's level hides both buttons in favour of a prompt. Clicking
 * checks the VIP level and then the owned item count before it sends the contribution request.
 */
using UnityEngine;


public class UIClubContributeItem : MonoBehaviour 
{
    public UILabel title;
    public UILabel addScore;
    public UILabel addExp;
    public UILabel addContribution;
    public UILabel costNum;
    public UIImageCtrl costIcon;
    public UILabel vipPrompt;
    public GameObject costBtn;
    public GameObject alreadyBtn;
    
    private ClubContributionData data;

    public void SetData(ClubContributionData data)
    {
        this.data = data;
        title.text = StormLocalization.Get(data.tmpl.nameID);
        addScore.text = string.Format("+{0}", data.tmpl.score);
        addExp.text = string.Format("+{0}", data.tmpl.clubExp);
        addContribution.text = string.Format("+{0}", data.tmpl.ownOffer);

        CommonItemInfoBundle commonItemInfoBundle = MaterialOriginPanel.GetCommonItemInfo(data.tmpl.itemType, data.tmpl.itemID);
        costIcon.SetImage(commonItemInfoBundle.iconID);
        costNum.text = data.tmpl.itemNum.ToString();
        // The cost and done buttons are mutually exclusive by isFinish. The VIP check below can
        // still hide both.
        costBtn.SetActive(!data.isFinish);
        alreadyBtn.SetActive(data.isFinish);

        int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        if (data.tmpl.vipLevel > vipLv)
        {
            costBtn.SetActive(false);
            alreadyBtn.SetActive(false);
            vipPrompt.gameObject.SetActive(true);
            vipPrompt.text = string.Format(StormLocalization.Get("club_contribut_vip_prompt"), data.tmpl.vipLevel);
        }
        else
        {
            vipPrompt.gameObject.SetActive(false);
        }
    }

    public void OnContributeBtnClick()
    {        
        int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        if (data.tmpl.vipLevel > vipLv)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Club_contribute_viplv_less"));
            return;
        }

        // When the item count needed is larger than the player owns, the item's source panel opens
        // and no request is sent. Owning exactly itemNum is enough.
        if (data.tmpl.itemNum > ShopUtil.GetCostOwnNum((EItemType)data.tmpl.itemType))
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, (EItemType)data.tmpl.itemType);
        }
        else
        {            
            // The request carries the offer id and the player's club id.
            ClubCGMessage.CG_Contribution(data.tmpl.offerID, RoleDataCenter.roleInfoData.roleInfoBean.clubId);
        }
    }
}
