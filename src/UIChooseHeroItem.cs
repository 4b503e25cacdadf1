/*
 * Fills one grid cell of a hero or hero fragment chooser from its ItemInfo and reports checkbox
 * changes back. SetInfo chooses a display path by itemType and sets the labels, the portrait and
 * the formation text. OnCheck copies the toggle state into that same ItemInfo and notifies
 * handleObject. The ItemInfo's isCheck flag is the selection state that the choose panels read.
 */
using UnityEngine;

public class UIChooseHeroItem : UISuperGridItemCtrl
{
    public ItemInfo itemInfo;
    public HeroPortraitCtrl portrait;
    public UILabel labelLevel;
    public UILabel labelName;
    public UIToggle toggle;
    public UILabel num;
    public UILabel formationInfoLabel;
    public HeroData heroData;

    public override void SetInfo(UISuperGridItemInfo _data)
    {
        // A data object that is not an ItemInfo leaves itemInfo null, and the cell is left
        // unchanged.
        itemInfo = _data.mDataBase as ItemInfo;
        if (null != itemInfo)
        {
            if (ItemInfo.HERO == itemInfo.itemType)
            {
                heroData = HeroDataCenter.GetHeroDataByHeroId(itemInfo.itemId);
                HeroTemplateVO vo = heroData.heroTmpl;
                // Returning here skips the toggle sync at the end, so the cell keeps the check
                // state it showed last.
                if (vo == null) return;
                labelLevel.gameObject.SetActive(true);
                labelLevel.text = "LV." + itemInfo.itemLv;
                // The localized name sits between the quality color prefix and NGUI's [-] tag,
                // which closes that color.
                labelName.text = MUtils.GetHeroQualityColor(vo.grade) + StormLocalization.Get(vo.nameType) + "[-]";
                portrait.SetPortrait(vo, (int)heroData.heroServerData.traitLv, 0);
                num.gameObject.SetActive(false);

                formationInfoLabel.gameObject.SetActive(true);
                // Heroes with HeroType.None hide the label; Pvp, Pve and UnSplit heroes show the
                // matching localized formation text.
                if (itemInfo.heroType == ItemInfo.HeroType.None)
                {
                    formationInfoLabel.gameObject.SetActive(false);
                }
                else if (itemInfo.heroType == ItemInfo.HeroType.Pvp)
                {
                    formationInfoLabel.text = StormLocalization.Get("Retrieve_formation_pvp");
                }
                else if (itemInfo.heroType == ItemInfo.HeroType.Pve)
                {
                    formationInfoLabel.text = StormLocalization.Get("Retrieve_formation_pve");
                }
                else if (itemInfo.heroType == ItemInfo.HeroType.UnSplit)
                {
                    formationInfoLabel.text = StormLocalization.Get("Retrieve_formation_unsplit");
                }
            }
            else if (ItemInfo.HEROFRAGMENT == itemInfo.itemType)
            {
                HeroFragmentTemplateVO vo = HeroFragmentTemplateVODataCenter.GetTemplateVO((int)itemInfo.itemId);
                if (vo == null) return;
                // Fragment cells hide the level label, and num shows maxCount instead.
                labelLevel.gameObject.SetActive(false);
                labelLevel.text = "LV." + itemInfo.itemLv;
                labelName.text = MUtils.GetHeroQualityColor(vo.grade) + StormLocalization.Get(vo.nameID) + "[-]";
                portrait.SetPortrait(vo.piture, vo.heroType, vo.grade, itemInfo.isGoldPurpleHero);
                portrait.SetStar(0, 1);
                num.gameObject.SetActive(true);
                num.text = itemInfo.maxCount.ToString();

                formationInfoLabel.gameObject.SetActive(false);
                // UnSplit fragments show the formation notice in place of the count.
                if (itemInfo.heroType == ItemInfo.HeroType.UnSplit)
                {
                    formationInfoLabel.gameObject.SetActive(true);
                    formationInfoLabel.text = StormLocalization.Get("Retrieve_formation_unsplit");
                    num.gameObject.SetActive(false);
                }
            }
            // This runs last so that a reused cell shows this item's selection and not the one it
            // showed before.
            toggle.value = itemInfo.isCheck;
        }
    }

    public void OnCheck()
    {
        // isCheck is set before the message goes out, so the receiving OnItemCheckClick already
        // sees the new state. DontRequireReceiver keeps a missing receiver from raising an error.
        itemInfo.isCheck = toggle.value;
        handleObject.SendMessage("OnItemCheckClick", this, SendMessageOptions.DontRequireReceiver);
    }
}
