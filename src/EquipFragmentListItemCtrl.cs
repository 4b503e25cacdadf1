/*
 * Grid cell for one equipment fragment. It shows the quality-colored name, the icon, the owned
 * count against the stack size, and a preview of the equipment it composes into, and it toggles
 * between the compose and can't-compose buttons. OnComposeClick checks the count again before
 * sending the compose request, and OnGoTraceClick opens the origin panel for the target equipment.
 */
using UnityEngine;
using Games.Item;
using Games.GlobeDefine;

public class EquipFragmentListItemCtrl : UISuperGridItemCtrl 
{
    public FragmentDataInfo equipFragmentData;

    public UILabel nameLabel;
    public UIIconCtrl iconCtrl;
    public UILabel progressLabel;
    public AwardCtrl awardCtrl;

    public GameObject objComposeBtn;
    public GameObject objCanNotComposeBtn;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        this.equipFragmentData = (FragmentDataInfo)data.mDataBase;
        // Null data leaves the labels as they were, and both click handlers then do nothing.
        if (equipFragmentData == null)
        {
            return;
        }

        // The quality color prefix is closed by NGUI's [-] markup.
        nameLabel.text = MUtils.GetHeroQualityColor(equipFragmentData.fragmentTemplateVO.grade) + StormLocalization.Get(equipFragmentData.fragmentTemplateVO.nameID) + "[-]";
        iconCtrl.SetInfoWithJudge(null, -1, equipFragmentData.fragmentTemplateVO.piture,equipFragmentData.fragmentTemplateVO.grade);
        // The count is shown red while below stack and green once it reaches stack; for example,
        // 7/10 is red and 10/10 is green.
        if (equipFragmentData.fragmentBagInfo.count < equipFragmentData.fragmentTemplateVO.stack)
        {
            progressLabel.text = string.Format("{0}{1}[-]/{2}", "[ff1f00]", equipFragmentData.fragmentBagInfo.count, equipFragmentData.fragmentTemplateVO.stack);
        }
        else
        {
            progressLabel.text = string.Format("{0}{1}[-]/{2}", "[5eff19]", equipFragmentData.fragmentBagInfo.count, equipFragmentData.fragmentTemplateVO.stack);
        }

        // The two conditions are complementary, so exactly one of the two buttons is visible.
        objComposeBtn.SetActive(equipFragmentData.fragmentBagInfo.count >= equipFragmentData.fragmentTemplateVO.stack);
        objCanNotComposeBtn.SetActive(equipFragmentData.fragmentBagInfo.count < equipFragmentData.fragmentTemplateVO.stack);


        RewardData reward = new RewardData();
        reward.rewardKind = (int)EItemType.EquipmentAndDebris;
        reward.rewardId = equipFragmentData.fragmentTemplateVO.equipID;
        // Previews the target equipment with a count of 0 and no name label.
        reward.rewardCount = 0;
        awardCtrl.SetRewardData(reward, false);
    }

    public void OnComposeClick()
    {
        if(equipFragmentData != null)
        {
            // Checked again so a click with too few pieces shows a notice instead of sending the
            // request.
            if (equipFragmentData.fragmentBagInfo.count < equipFragmentData.fragmentTemplateVO.stack)
            {
                MUtils.ShowNotice(StormLocalization.Get("Compose_Fragment_NotEnough"));
                return;
            }

            BagInfoCGMessage.CG_Compose_BagInfo(equipFragmentData.fragmentBagInfo.key, true);
        }
    }

    public void OnGoTraceClick()
    {
        if (equipFragmentData != null)
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", equipFragmentData.fragmentTemplateVO.equipID, EItemType.EquipmentAndDebris);
        }
    }
}
