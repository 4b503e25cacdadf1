/*
 * Shows one soul slot of a god beast, either an add button when empty or the equipped soul's icon
 * and attribute. Clicking it opens the soul chooser for this slot.
 */
using UnityEngine;
using FlagTemplateVODataCenterSpace;
using GodBeastDataCenterSpace;
using RedPointManagerSpace;

public class GodBeastEquipSoulCtrl : MonoBehaviour
{
    public UIIconCtrl iconCtrl;
    public GameObject addBtn;
    public UILabel attributeLabel;
    public UILabel attributeTitle;
    public GameObject unequipMark;
    public int position;

    private int equipedSoulId;

    /// <summary>
    /// An id of 0 or less is an empty slot and stores 0, which ChooseBeastSoulPanel reads as no
    /// current soul.
    /// </summary>
    public void SetData(int id, int pos)
    {
        position = pos;
        if (id <= 0)
        {
            equipedSoulId = 0;
            iconCtrl.gameObject.SetActive(false);
            addBtn.SetActive(true);
            unequipMark.SetActive(true);
            attributeLabel.text = string.Empty;
            attributeTitle.text = string.Empty;
        }
        else
        {
            equipedSoulId = id;
            iconCtrl.gameObject.SetActive(true);
            addBtn.SetActive(false);
            unequipMark.SetActive(false);
            FlagTemplateVO soul = FlagTemplateVODataCenter.GetTemplateVO(id,true);
            // A missing template leaves the icon shown but not filled in, and skips the red point
            // setup.
            if (soul == null)
                return;
            iconCtrl.SetInfo(null, soul.flagLv, soul.picture, soul.grade, 0, null, false, false,-1);
            attributeTitle.text = GodBeastDataCenter.GetAttributeName(soul.effectType) + "：";
            attributeLabel.text = string.Format("{0:0.#}%", soul.effectValue / 100.0f);

            // Red point data for higher-level souls is matched against this slot by its position.
            object[] objs = RedPointManager.GetInstance().eventDispatcher.GetData(RedPointManager.RedPointType.GodBeastHigherSoulToEquip.ToString());
            UIRedPointListContains red = gameObject.GetComponent<UIRedPointListContains>();
            red.containId = position;
            red.HandleRedPoint(objs);//红点初始化从此处开始
        }
    }

    public void OnClick()
    {
        // The arguments match ChooseBeastSoulPanel._OnOpen: the current soul ID first, then the
        // slot position.
        UIPanelManagerMainCity.GetInstance().OpenPanel("ChooseBeastSoulPanel", new object[] { this.equipedSoulId ,this.position});
    }
}
