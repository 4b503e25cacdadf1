/*
 * One slot in a retrieve tab. It shows an item icon with an add or delete button, plus extra
 * labels chosen by item type. It forwards its button clicks by Unity SendMessage to the handler
 * GameObject stored at the last SetBaseData call. Filling a slot sets the item's isCheck flag, and
 * emptying the slot clears that flag on the item it held.
 */
using UnityEngine;

public class UIRetrieveItem : MonoBehaviour
{
    public UIIconCtrl iconCtrl;

    public GameObject add;
    public GameObject delete;

    public UILabel num;

    public UILabel enhanceLv;

    public UILabel refineLv;

    public ItemInfo itemInfo;

    /// <summary>
    /// The GameObject whose components receive OnItemAddBtnClick and OnItemDeleteBtnClick. It is
    /// set on every SetBaseData call.
    /// </summary>
    private GameObject handler;
    
    /// <summary>
    /// A non-null item fills the slot and a null item empties it. Both paths toggle the add and
    /// delete buttons in opposite directions, so exactly one of them is visible.
    /// </summary>
    public void SetBaseData(ItemInfo item, GameObject handler)
    {
        this.handler = handler;

        if (item != null)
        {
            this.itemInfo = item;

            this.add.SetActive(false);

            this.delete.SetActive(true);

            item.isCheck = true;

            this.iconCtrl.gameObject.SetActive(true);

            this.iconCtrl.SetInfoWithJudge(this.itemInfo.itemType, this.itemInfo.itemId);

            if (this.refineLv != null && this.enhanceLv != null)
            {
                // Enhance and refine labels appear only for item types 9 and 14. Type 9 is read
                // through BagDataCenter's equipment lookup and type 14 through OrnamentDataCenter;
                // both look up by key.
                this.refineLv.gameObject.SetActive(itemInfo.itemType == 9 || itemInfo.itemType == 14);
                this.enhanceLv.gameObject.SetActive(itemInfo.itemType == 9 || itemInfo.itemType == 14);
                if (itemInfo.itemType == 9)
                {
                    var equip = BagDataCenter.GetEquipByKey(itemInfo.key);
                    this.enhanceLv.text = string.Format("Lv.{0}", equip.equipBagInfo.lv);
                    this.refineLv.text = BagDataCenter.GetEquipRefineLev(itemInfo.key).ToString();
                }
                else if (itemInfo.itemType == 14)
                {
                    var ornament = OrnamentDataCenter.GetShiPingByKey(itemInfo.key);
                    refineLv.text = ornament.OrnamentBagInfo.refinelv.ToString();
                    enhanceLv.text = string.Format("Lv.{0}", ornament.OrnamentBagInfo.lv);
                }
            }

            if (null != this.num)
            {
                // Only type 10, the type the hero split tab gives fragments, shows a count. Other
                // types hide the count label.
                if (this.itemInfo.itemType == 10)
                {
                    this.num.gameObject.SetActive(true);
                    this.num.text = item.count.ToString();
                }
                else
                {
                    this.num.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // Clears the flag on the outgoing item before dropping the reference, so the chooser
            // no longer sees it as picked.
            if (itemInfo != null)
            {
                itemInfo.isCheck = false;
            }

            this.itemInfo = null;

            this.add.SetActive(true);

            this.delete.SetActive(false);

            this.iconCtrl.SetNone();

            this.iconCtrl.gameObject.SetActive(false);

            if (null != this.num)
            {
                this.num.gameObject.SetActive(false);
            }

            if (this.refineLv != null && this.enhanceLv != null)
            {
                this.refineLv.gameObject.SetActive(false);
                this.enhanceLv.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Reuses the handler stored by an earlier call. Calling this first leaves handler null, and
    /// the button clicks then do nothing.
    /// </summary>
    public void SetBaseData(ItemInfo item)
    {
        SetBaseData(item, handler);
    }
    
    public void OnAddBtnClick()
    {
        if (null != this.handler)
        {
            this.handler.SendMessage("OnItemAddBtnClick", this);
        }
    }

    public void OnDeleteBtnClick()
    {
        if (null != this.handler)
        {
            // This assumes the slot is filled; the flag is cleared before the tab's delete handler
            // runs.
            this.itemInfo.isCheck = false;

            this.handler.SendMessage("OnItemDeleteBtnClick", this);
        }
    }
}
