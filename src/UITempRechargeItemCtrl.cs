/*
 * Grid item for one charge template: it shows the template's award amount and sends that template
 * to RechargeManager's SDK recharge when the buy button is clicked.
 */
using UnityEngine;
using static Config;

 
    public class UITempRechargeItemCtrl : UISuperGridItemCtrl   {


        public UILabel lblDes;
        public UIButton btnBuy;

        public RechargeItemData rechargeItemData;


        public override void SetInfo(UISuperGridItemInfo data)
        {
            // The grid's data must be a RechargeItemData; any other type makes the cast throw.
            rechargeItemData = (RechargeItemData)data.mDataBase;
            lblDes.text = string.Format("充值{0}元宝", rechargeItemData.chargeTempVO.awardNum);

        }

        public void OnBtnRechargeClick()
        {
            RechargeManager.GetInstance().SDKRecharge(rechargeItemData.chargeTempVO);
        }
    }
