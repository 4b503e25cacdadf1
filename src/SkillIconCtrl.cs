/*
 * Shows a hero skill's icon and name, and opens its tip panel on click. SetData stores the
 * arguments that OnClick later passes to the tip panel, and looks the skill up in the PVE or PVP
 * table by isPVE. A missing template leaves the name "no skill" and icon id 0.
 */
using UnityEngine;

public class SkillIconCtrl : MonoBehaviour {
    public UIImageCtrl icon;
    public UILabel labelName;
    public bool clickForSkillTip;

    private int skillID;
    private HeroData heroData;
    private int skillOrder;
    private bool isPVE;

    public void SetData(int _skillID, HeroData _heroData, int _skillOrder, bool _isPVE) {
        skillID = _skillID;
        heroData = _heroData;
        skillOrder = _skillOrder;
        isPVE = _isPVE;

        string skillName = "no skill";
        int sprideID = 0;

        if(isPVE) {
            SkillTemplateVO st = StaticDataCenter.GetSkillTemplate(skillID);
            if(st != null) {
                skillName = StormLocalization.Get(st.nameId);
                sprideID = st.iconId;
            }
        } else {
            SkillPvPTemplateVO st = SkillPvPTemplateVODataCenter.GetTemplateVO(skillID, true); 
            if(st != null) {
                skillName = StormLocalization.Get(st.nameId);
                sprideID = st.iconId;
            }
        }

        labelName.text = skillName;
        icon.SetImage(sprideID);
    }

    /// <summary>
    /// Uses the values from the last SetData, so SetData must be called first.
    /// </summary>
    public void OnClick() {
        UIPanelManagerMainCity.GetInstance().OpenPanel(UIPanelDefine.HeroSkillTipPanel, skillID, heroData, skillOrder, isPVE);
    }
}
