/*
 * Orders item entries and fills the detail view of one selected bag item, then routes its two
 * buttons. ItemDataInfo pairs a bag entry with its item template for sorting. RefreshDetail stores
 * the entry and sets canBatchUse. That flag decides whether OnSellClick uses up to fifty items at
 * once or opens the "BagMulSell" panel. onUseClick opens the panel named in the template, opens
 * "BagBatchUse", or sends a use request.
 */
using UnityEngine;

using System;

public class ItemDataInfo : System.IComparable
{
    public ItemBagInfo itemBagInfo;
    public ItemTemplateVO itemTemplateVO;

    /// <summary>
    /// Entries without a template sort first, and two such entries count as equal. Otherwise type
    /// 12 leads and other types run from higher to lower; within one type, higher itmeID and then
    /// higher count come first. For example, types 3 and 5 put the 5 first.
    /// </summary>
    public int CompareTo(object other)
    {
        ItemDataInfo itemDataInfo = (ItemDataInfo)other;
        if (itemDataInfo == null)
            return 1;

        if ( itemTemplateVO == null )
            return itemDataInfo.itemTemplateVO == null ? 0 : -1;
        if (itemDataInfo.itemTemplateVO == null)
            return 1;

        if (itemTemplateVO.type == itemDataInfo.itemTemplateVO.type)
        {
            if (itemTemplateVO.itmeID == itemDataInfo.itemTemplateVO.itmeID)
            {
                if (itemBagInfo.count == itemDataInfo.itemBagInfo.count)
                    return 0;
                return -itemBagInfo.count.CompareTo(itemDataInfo.itemBagInfo.count);
            }
            return -itemTemplateVO.itmeID.CompareTo(itemDataInfo.itemTemplateVO.itmeID);
        }
        if (itemTemplateVO.type == 12) return -1;
        if (itemDataInfo.itemTemplateVO.type == 12) return 1;
        return -itemTemplateVO.type.CompareTo(itemDataInfo.itemTemplateVO.type);
    }
};

public class ItemDetailTab :MonoBehaviour
{
    ItemDataInfo itemDataInfo;
    public UILabel nameLable, description;
    public UIIconCtrl icon;
    public UIButton useButton;
    public UIButton sellButton;
    public UILabel sellLabel;
    bool canBatchUse = false;

    public UIButton usedBtn, selledBtn;

    public void RefreshDetail(ItemDataInfo info)
    {
        itemDataInfo = info;

        ItemTemplateVO templates = info.itemTemplateVO;
        if (templates != null)
        {

            icon.SetItemWithOutName(itemDataInfo);
            nameLable.text = MUtils.GetHeroQualityColor(templates.trait) + StormLocalization.Get(templates.nameID) + "[-]";

            string des = StormLocalization.Get(templates.displayID);
            // The lookup key packs ID and type as itmeID * 100 + type, so ID 7 with type 12 gives
            // 712.
            obtainTemplateVO tmpObTmpVO = obtainTemplateVODataCenter.GetTemplateVO(templates.itmeID * 100 + templates.type);
            if (tmpObTmpVO != null)
            {
                des += string.Format("\n{0}{1}", StormLocalization.Get("Id_General_WaysOfObtaining"), StormLocalization.Get(tmpObTmpVO.wayOfObtaining));
            }
            description.text = des;

            //using use item function to show used button
            if (info.itemTemplateVO.use == 0)
            {
                useButton.gameObject.SetActive(false);
                usedBtn.gameObject.SetActive(false);
            }
            else
            {
                useButton.gameObject.SetActive(true);
                usedBtn.gameObject.SetActive(false);
            }

            //using isSale to show  sell button or not



            if (info.itemTemplateVO.isSale == 0)
            {
                // For unsellable items the sell button is reused as a batch-use button with a
                // fixed label. canBatchUse must be set here because OnSellClick reads it later.
                canBatchUse = Main.myIcon == 1 && itemDataInfo.itemTemplateVO.type == 12 && itemDataInfo.itemTemplateVO.itmeID > 6;
                if (canBatchUse)
                {
                    sellLabel.text = "批量使用";
                    sellButton.gameObject.SetActive(true);
                    selledBtn.gameObject.SetActive(false);
                }
                else
                {
                    sellButton.gameObject.SetActive(false);
                    selledBtn.gameObject.SetActive(false);
                }
            }
            else
            {
                canBatchUse = false;
                sellButton.gameObject.SetActive(true);
                sellLabel.text =StormLocalization.Get("Bag_button_BulkSale");
                selledBtn.gameObject.SetActive(false);
            }
            
        }
       
    }

    public void onUseClick()
    {
        TDDebug.LogUI("onUseClick");

        int roleLevel = RoleDataCenter.roleInfoData.roleInfoBean.lv;

        // Below the template's required role level, only a tip naming that level is shown.
        if (roleLevel < itemDataInfo.itemTemplateVO.uselevel)
        {
            string text = string.Format(StormLocalization.Get("BagUseLevelPrompt"),  itemDataInfo.itemTemplateVO.uselevel);
            UIPopTipsManager.PopText(text, true);
            return;
        }

        if (!string.IsNullOrEmpty(itemDataInfo.itemTemplateVO.usePanel))
        {
            if (RoleDataCenter.IsFunctionOpened(itemDataInfo.itemTemplateVO.usePanelID))
            {
                // usePanel holds a panel name, optionally followed by ",index". For example "X,2"
                // opens X with history index 2, while a missing or unparsable index stays -1 and
                // the panel opens plainly.
                string[] strs = itemDataInfo.itemTemplateVO.usePanel.Split(new char[] { ',' });

                string panelName = strs[0];
                int historyIndex = -1;
                if (strs.Length > 1)
                {
                    historyIndex = MUtils.PraseInt(strs[1], -1);
                }

                if (historyIndex == -1)
                    UIPanelManagerMainCity.GetInstance().OpenPanel(panelName);
                else
                    UIPanelManagerMainCity.GetInstance().OpenPanel(panelName,historyIndex);
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("BagItemFunctionOpen"), true);
            }
        }
        else
        {
            if (itemDataInfo != null)
            {
                // More than one item opens the quantity picker; otherwise the whole count, at most
                // one, is used at once.
                if(itemDataInfo.itemBagInfo.count>1)
                {
                    UIPanelManagerMainCity.GetInstance().OpenPanel("BagBatchUse", itemDataInfo);
                }
                else
                {
                    BagInfoCGMessage.CG_UseItem_BagInfo(itemDataInfo.itemBagInfo.key, itemDataInfo.itemBagInfo.count);
                }
            }
        }
    }


    public void OnSellClick() {
        if (itemDataInfo == null) {
            return;
        }

        // Batch use sends at most 50: a count of 120 uses 50, and a count of 8 uses 8.
        if (canBatchUse)
        {
            int sellNum=50;
            if(sellNum> itemDataInfo.itemBagInfo.count)
            {
                sellNum = itemDataInfo.itemBagInfo.count;
            }
            BagInfoCGMessage.CG_UseItem_BagInfo(itemDataInfo.itemBagInfo.key, sellNum);
        }
        else
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("BagMulSell", itemDataInfo);
        }
    }

    /// <summary>
    /// Convert.ToInt32 throws on text that is not an integer or that overflows Int32, and those
    /// cases return defValue. A null string converts to 0 rather than to defValue.
    /// </summary>
    int PraseInt(string str,int defValue)
    {
        try
        {
            return Convert.ToInt32(str);
        }
        catch (Exception)
        { }
        return defValue;
    }

}
