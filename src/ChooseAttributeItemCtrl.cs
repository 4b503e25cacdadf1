/*
 * Fills one clickable attribute row from an AddAtt record, with its percentage value, name, icon
 * and star cost. A click forwards the row itself to msgReceiver via
 * SendMessage("OnAttributeClicked"). needStars holds 99 unless a bonus template is found.
 */
using FengBao_StaticData;
using UnityEngine;

public class ChooseAttributeItemCtrl : MonoBehaviour 
{
    public UILabel labelCost;
    public UILabel labelAttributeName;
    public UILabel labelAttributeValue;

    public UISprite attributeIcon;
    
    [HideInInspector]
    public GameObject msgReceiver ;

    [HideInInspector]
    public int index;

    [HideInInspector]
    public int needStars ;

    public void SetData(AddAtt att)
    {
       
        // Reset before the null check, so a null att or a missing bonus template leaves needStars
        // at 99.
        needStars = 99;

        if (att == null)
        {
            return;
        }

        // The value is divided by 100 before formatting, so 1500 shows as "+15%".
        labelAttributeValue.text = string.Format("+{0}%", att.attvalue/100);
        labelAttributeName.text = MUtils.GetAttibuteName((EmHeroAttributes) att.atttype);
        attributeIcon.spriteName = GetAttributeSpriteName(att.atttype);
        var bonusTemplate = StaticDataCenter.GetAttributeBonusTemplate(att.attid);
        if (bonusTemplate != null )
        {
            needStars = bonusTemplate.useStar;
            labelCost.text = bonusTemplate.useStar.ToString();
        }
    }

    string GetAttributeSpriteName( int attType)
    {
        var spriteArr = new string[]{"shuxing_01_xueliang", "shuxing_01_xueliang",
            "shuxing_02_gongji","shuxing_03_mofang","shuxing_04_wufang","shuxing_05_shanbi",
            "shuxing_06_baoji","shuxing_07_mingzhong","shuxing_08_renxing","shuxing_09_gedang","shuxing_06_qianggong"};
        // Types outside the table fall back to index 0. Indexes 0 and 1 share the same sprite.
        if (attType < 0 || attType >= spriteArr.Length)
        {
            return spriteArr[0];
        }
        return spriteArr[attType];
    }

    void OnClick()
    {
        // msgReceiver must be set before any click, and the receiver gets this row as the
        // argument.
        msgReceiver.SendMessage("OnAttributeClicked",this);
    }
}
