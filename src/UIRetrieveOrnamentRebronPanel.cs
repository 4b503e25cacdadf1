/*
 * Runs the ornament-rebirth tab, which works on only the first slot of useList. Ornaments that
 * have any level or refine level become candidates. Auto-fill takes only those not worn by a hero,
 * while the chooser offers all of them. The cost label shows the rebirth cost looked up from slot
 * 0's grade and resets to 0 when the slot empties. Confirming opens the result panel through
 * DoSplitOrRebron.
 */
using System.Collections.Generic;
using System.Linq;

public class UIRetrieveOrnamentRebronPanel : UIRetrieveTab
{
    public UIRetrieveEquipAndOrnamentChoose choosePanel;

    public UILabel costLabel;

    public override void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);

        this.costLabel.text = "0";
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnAddBtnClick()
    {
        TDDebug.LogUI("OnAddBtnClick");

        // The auto-fill candidates exclude ornaments equipped on a hero (heroKey 0 means not
        // equipped).
        var autoList = GetAutoOrnamentList();
        var temp = new List<ItemInfo>();
        foreach (var item in autoList)
        {
            if (item.heroKey == 0)
            {
                temp.Add(item);
            }
        }

        if (temp.Count <= 0)
        {
            MUtils.ShowNotice(StormLocalization.Get("RetrieveNoPowerOrnament"));
            return;
        }

        for (int i = 0; i < useList.Count; i++)
        {
            // When candidates run out, this returns before RefreshCost, so the cost label keeps
            // its previous value.
            if (i >= temp.Count)
            {
                //没有更多的可以选择了
                return;
            }
            this.useList[i].SetBaseData(temp[i], this.gameObject);
        }

        this.RefreshCost();
    }

    public override void OnDoBtnClick()
    {
        var list = GetUseItemInfoList();

        if (list.Count <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("RetrieveEquipUseEmpty"));
            return;
        }

        // Proceeds only when the first slotted item is an ornament, type 14, the type
        // GetAutoOrnamentList assigns. Otherwise the button does nothing.
        if (list[0].itemType == 14)
        {
            this.DoSplitOrRebron(StormLocalization.Get("RetrieveOrnamentRebornShow"), ERetrieveType.Rebron, ERetrieveItemType.Ornament, GetUseItemInfoList());
        }
    }

    public override void OnItemAddBtnClick(UIRetrieveItem itemDetail)
    {
        // Offers every enhanced ornament, equipped ones included, unlike auto-fill.
        this.choosePanel.Open(GetAutoOrnamentList(), this.gameObject);
    }

    public override void OnItemDeleteBtnClick(UIRetrieveItem itemDetail)
    {
        itemDetail.SetBaseData(null, this.gameObject);
        this.costLabel.text = "0";
    }

    private void RefreshCost()
    {
        if (this.useList[0].itemInfo != null)
        {
            // The cost depends only on slot 0's grade, through that grade's equipRebirth value.
            var vo = ResolveTemplateVODataCenter.GetTemplateVO((int)this.useList[0].itemInfo.grade);
            this.costLabel.text = vo.equipRebirth.ToString();
        }
        else
        {
            this.costLabel.text = "0";
        }
    }

    public override void ChooseCallback(List<ItemInfo> itemList)
    {
        // Only the first chosen item is used, and it always goes into slot 0.
        useList[0].SetBaseData(itemList[0], this.gameObject);

        this.RefreshCost();
    }

    public List<ItemInfo> GetAutoOrnamentList()
    {
        var autoList = new List<ItemInfo>();

        var ornamentList = OrnamentDataCenter.GetShiPingsInBag();

        foreach (var item in ornamentList)
        {
            // Skips ornaments that have both level and refine level at 0 or below, since they have
            // nothing to rebirth.
            if (item.OrnamentBagInfo.lv <= 0 && item.OrnamentBagInfo.refinelv <= 0)
            {
                continue;
            }
            var info = new ItemInfo();
            info.key = item.OrnamentBagInfo.key;
            info.itemType = 14;
            info.itemId = item.ornamentsTempVO.ornamentsID;
            info.count = 1;
            info.grade = item.ornamentsTempVO.grade;
            info.heroKey = item.OrnamentBagInfo.heroKey;
            info.sortValue = this.GetOrnamentSortValue(item);
            autoList.Add(info);
        }

        autoList.Sort();
        return autoList;
    }

    /// <summary>
    /// Packs level at bit 0, refine level at 10, grade at 32 and an equipped flag at 40. The
    /// equipped flag outranks every other field. For example, an unequipped grade-4 ornament at
    /// level 5 with refine 2 gives 5 + (2 &lt;&lt; 10) + (4 &lt;&lt; 32).
    /// </summary>
    public long GetOrnamentSortValue(OrnamentDataInfo info)
    {
        long value = 0;

        value = value | GetSortValue(info.OrnamentBagInfo.lv, 0);

        value = value | GetSortValue(info.OrnamentBagInfo.refinelv, 10);

        value = value | GetSortValue(info.ornamentsTempVO.grade, 32);

        if (info.OrnamentBagInfo.heroKey == 0)
        {
            value = value | GetSortValue(0, 40);
        }
        else
        {
            value = value | GetSortValue(1, 40);
        }

        return value;
    }

    public void OnHelpClick()
    {
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", new object[] { StormLocalization.Get("RetrieveOrnamentRebronHelp") });
    }
}
