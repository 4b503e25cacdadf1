/*
 * Fills a hero detail panel from one of two sources: a static hero or fragment template (base
 * stats, level 1), or an owned hero's server data (live stats, level, power, star level). _OnOpen
 * picks the source from its first argument. Both paths fill up to three skill name and description
 * slots through SetSkillInfo, then ComputeSkillInfoPositon stacks the visible slots and resizes
 * the background to fit. For owned heroes, GetOpenedSkill turns grade and star level into a count
 * of unlocked slots, which SetSkillInfo shows with the locked or unlocked colour pair. OnClick
 * closes the panel through the panel manager or just hides it.
 */
using ProtoBuf;
using FengBao_StaticData;
using UnityEngine;

public class HeroAttributePanel : UIPanelCtrlBase
{
    public HeroPortraitCtrl portrait;
    public UIScrollView scrollView;
    public UILabel labelLevel;
    public UILabel labelName;
    public UILabel labelPower;
    public UILabel labelHealthy;
    public UILabel labelAttack;
    public UILabel labelAttackSpeed;
    public UILabel labelPhyDef;
    public UILabel labelMagDef;
    public UILabel labelHeroPosition;

    public GameObject skillGroup;
    /// <summary>
    /// Parallel arrays where index i is skill slot i; the layout loop runs over the name array's
    /// length and reads the description array at the same index.
    /// </summary>
    public UILabel[] skillNameLabelArray;
    public UILabel[] skillDescLabelArray;
    /// <summary>
    /// Index 0 is the colour for an unlocked skill and index 1 for a locked one; SetSkillInfo picks
    /// between them, and skillDescColors is used the same way.
    /// </summary>
    public UnityEngine.Color[] skillNameColors = new Color[2];
    public UnityEngine.Color[] skillDescColors = new Color[2];
    public UISprite skillBg;

    public GameObject buttonObj;
    public UILabel buttonLabel;

    private int upOrDown;
    /// <summary>
    /// Set only at the end of _OnOpen, so it stays false when the panel is shown just by activating
    /// its GameObject; OnClick reads it to choose how to close.
    /// </summary>
    private bool isOpenByPanelManager;

    #region framework

    protected override void _OnOpen(params object[] obj)
    {

        // obj[0] is the open type: 0 passes a fragment id, 1 a hero template id, 2 a HeroData with
        // PVE skills and 3 a HeroData with PvP skills; any other value updates nothing.
        if (obj.Length > 0)
        {
            int openType = (int)obj[0];
            if (openType == 0)
            {
                ShowHeroBaseData((int)obj[1], true);
            }
            else if (openType == 1)
            {
                ShowHeroBaseData((int)obj[1], false);
            }
            else if (openType == 2)
            {
                ShowHeroData((HeroData)obj[1], true);
            }
            else if (openType == 3)
            {
                ShowHeroData((HeroData)obj[1], false);
            }
        }

        // Set after the branch, so it is set for every open, including an empty argument list.
        isOpenByPanelManager = true;
    }

    //显示英雄基础属性数据.isFragment---参数：0-->typeID   ; 1 -->id
    private void ShowHeroBaseData(int id, bool isFragment)
    {
        // Fills the panel from static template data only, so the stats come straight from the
        // template and the level is fixed at 1.
        HeroTemplateVO tmpl = null;
        string name = string.Empty;
        if (isFragment == true)
        {
            // The hero template id is the fragment id divided by 100 with integer division, for
            // example fragment 10203 gives hero 102; the fragment entry itself is looked up by the
            // full id.
            tmpl = StaticDataCenter.GetHeroTemplate(id / 100);
            HeroFragmentTemplateVO vo = HeroFragmentTemplateVODataCenter.GetTemplateVO(id, true);
            if(tmpl == null || vo == null){
                return;
            }
            // The fragment's own grade and name key are shown instead of the hero's; the quality
            // colour prefix is closed by the NGUI "[-]" tag.
            name = MUtils.GetHeroQualityColor(vo.grade) + StormLocalization.Get(vo.nameID) + "[-]";
        }
        else
        {
            tmpl = StaticDataCenter.GetHeroTemplate(id);
            name = MUtils.GetHeroQualityColor(tmpl.grade) + StormLocalization.Get(tmpl.nameType) + "[-]";
        }
        // Template data has no fight power, so the label is hidden; ShowHeroData shows it again.
        labelPower.gameObject.SetActive(false);
        labelName.text = name;
        labelHealthy.text = tmpl.hp.ToString();
        labelAttack.text = tmpl.attack.ToString();
        labelAttackSpeed.text = tmpl.attackSpeed.ToString();
        labelPhyDef.text = tmpl.armor.ToString();
        labelMagDef.text = tmpl.magicResistance.ToString();
        portrait.SetPortrait(tmpl, 0, 0);

        labelLevel.text = "LV.1";

        // When no location entry exists, the label is blanked so that text from an earlier hero is
        // not left behind.
        HeroLocationTemplateVO templateVO = HeroLocationTemplateVODataCenter.GetTemplateVO(tmpl.heroID, true);
        if (templateVO != null)
        {
            labelHeroPosition.text = StormLocalization.Get(templateVO.heroLocationID);
        }
        else
        {
            labelHeroPosition.text = string.Empty;
        }

        // The group is shown if any of the four skill fields is positive, but only skill1 to
        // skill3 go into slots 0 to 2, and all three are drawn in the unlocked colour.
        if (tmpl.skill1 > 0 || tmpl.skill2 > 0 || tmpl.skill3 > 0 || tmpl.skill4 > 0)
        {
            skillGroup.SetActive(true);
            SetSkillInfo(0, tmpl.skill1, true, true);
            SetSkillInfo(1, tmpl.skill2, true, true);
            SetSkillInfo(2, tmpl.skill3, true, true);
            // Must come after the SetSkillInfo calls, because the layout reads each label's
            // activeSelf as they set it.
            ComputeSkillInfoPositon();
        }
        else
        {
            skillGroup.SetActive(false);
        }

        // Called on every path after the content size changes, so the scroll view starts at the
        // top.
        scrollView.ResetPosition();
    }

    #region skill
    /// <summary>
    /// Hides the icon when skillID is 0 or negative; otherwise it passes the hero and slot order
    /// through to the icon control.
    /// </summary>
    private void SetSkillIcon(SkillIconCtrl ctrl, int skillID, HeroData heroData, int skillOrder, bool isPVE)
    {
        if (skillID > 0)
        {
            ctrl.gameObject.SetActive(true);
            ctrl.SetData(skillID, heroData, skillOrder, isPVE);
        }
        else
        {
            ctrl.gameObject.SetActive(false);
        }
    }

    private void SetSkillInfo(int index, int skillID, bool isUnlocked, bool isPVE)
    {
        // An empty slot hides both of its labels; ComputeSkillInfoPositon skips inactive slots, so
        // they take up no vertical space.
        if (skillID <= 0)
        {
            skillNameLabelArray[index].gameObject.SetActive(false);
            skillDescLabelArray[index].gameObject.SetActive(false);
            return;
        }
        skillNameLabelArray[index].gameObject.SetActive(true);
        skillDescLabelArray[index].gameObject.SetActive(true);

        string name = string.Empty;
        string desc = string.Empty;
        // PVE and PvP skills come from different tables; if the template is missing, the labels
        // stay active but show empty text.
        if (isPVE)
        {
            SkillTemplateVO template = StaticDataCenter.GetSkillTemplate(skillID);
            if (template != null)
            {
                name = StormLocalization.Get(template.nameId);
                desc = StormLocalization.Get(template.descId);
            }
        }
        else
        {
            SkillPvPTemplateVO template = SkillPvPTemplateVODataCenter.GetTemplateVO(skillID, true);
            if (template != null)
            {
                name = StormLocalization.Get(template.nameId);
                desc = StormLocalization.Get(template.descId);
            }
        }
        skillNameLabelArray[index].text = name;
        skillDescLabelArray[index].text = desc;
        if (isUnlocked)
        {
            skillNameLabelArray[index].color = skillNameColors[0];
            skillDescLabelArray[index].color = skillDescColors[0];
        }
        else
        {
            skillNameLabelArray[index].color = skillNameColors[1];
            skillDescLabelArray[index].color = skillDescColors[1];
        }
    }
    #endregion

    //显示英雄已有的数据
    public void ShowHeroData(HeroData heroData, bool isPVESkill)
    {
        // Fills the panel from an owned hero's server data, and picks the PVE or PvP skill set and
        // how many of its slots are unlocked.
        HeroTemplateVO heroTmpl = heroData.heroTmpl;
        if (heroTmpl == null)
        {
            Debug.LogError("the template of heo Id = " + heroData.heroServerData.heroId + "is not found");
            return;
        }
        labelPower.gameObject.SetActive(true);
        labelLevel.text = "Lv." + heroData.heroServerData.lv.ToString();
        labelName.text = MUtils.GetHeroQualityColor(heroTmpl.grade) + StormLocalization.Get(heroTmpl.nameType) + "[-]";
        labelPower.text = heroData.heroServerData.fightPower.ToString();
        labelHealthy.text = heroData.heroServerData.hp.ToString();
        labelAttack.text = heroData.heroServerData.attack.ToString();
        labelAttackSpeed.text = heroData.heroServerData.attackSpeed.ToString();
        labelPhyDef.text = heroData.heroServerData.armor.ToString();
        labelMagDef.text = heroData.heroServerData.magicResistance.ToString();
        // traitLv is used as the star level both for the portrait and for GetOpenedSkill.
        portrait.SetPortrait(heroTmpl, (int)heroData.heroServerData.traitLv, 0);

        HeroLocationTemplateVO templateVO = HeroLocationTemplateVODataCenter.GetTemplateVO(heroTmpl.heroID, true);
        if (templateVO != null)
        {
            labelHeroPosition.text = StormLocalization.Get(templateVO.heroLocationID);
        }
        else
        {
            labelHeroPosition.text = string.Empty;
        }

        bool haveSkill = false;
        if (isPVESkill)
        {
            // The PVE check looks at four skill fields and the PvP check at three; this decides
            // only whether the group is shown.
            haveSkill = heroTmpl.skill1 > 0 || heroTmpl.skill2 > 0 || heroTmpl.skill3 > 0 || heroTmpl.skill4 > 0;
        }
        else
        {
            haveSkill = heroTmpl.skillPVP1 > 0 || heroTmpl.skillPVP2 > 0 || heroTmpl.skillPVP3 > 0;
        }

        skillGroup.SetActive(haveSkill);
        if (haveSkill == false)
        {
            // With no skills there is no layout to compute, but the scroll still has to be reset
            // before returning.
            scrollView.ResetPosition();
            return;
        }
        // Slot n (counting from 1) is drawn unlocked when openedSkill is at least n; for example,
        // a result of 2 unlocks slots 0 and 1 and shows slot 2 in the locked colour.
        int openedSkill = GetOpenedSkill(heroTmpl, (int)heroData.heroServerData.traitLv, isPVESkill);
        //获取玩家的主动技能
        if (isPVESkill)
        {
            SetSkillInfo(0, heroTmpl.skill1, openedSkill >= 1, true);
            SetSkillInfo(1, heroTmpl.skill2, openedSkill >= 2, true);
            SetSkillInfo(2, heroTmpl.skill3, openedSkill >= 3, true);
        }
        else
        {
            SetSkillInfo(0, heroTmpl.skillPVP1, openedSkill >= 1, false);
            SetSkillInfo(1, heroTmpl.skillPVP2, openedSkill >= 2, false);
            SetSkillInfo(2, heroTmpl.skillPVP3, openedSkill >= 3, false);
        }

        //调整大小
        ComputeSkillInfoPositon();
        scrollView.ResetPosition();
    }
    /// <summary>
    /// Stacks each visible name and description downward from the background's top y, with gaps of
    /// 14 above a name and 8 between name and description. Example: top y 0, one slot with a name
    /// 20 high and a description 40 high: name at -14, description at -42, the end at -82 and -96
    /// after the bottom padding, so the background height is 96.
    /// </summary>
    public void ComputeSkillInfoPositon()
    {
        float y = skillBg.transform.localPosition.y;
        float posY = y;
        for (int i = 0; i < skillNameLabelArray.Length; ++i)
        {
            if (skillNameLabelArray[i].gameObject.activeSelf == false)
            {
                continue;
            }

            posY -= 14;
            Vector3 pos = skillNameLabelArray[i].transform.localPosition;
            pos.y = posY;
            skillNameLabelArray[i].transform.localPosition = pos;

            posY -= skillNameLabelArray[i].localSize.y;
            posY -= 8;

            pos = skillDescLabelArray[i].transform.localPosition;
            pos.y = posY;
            skillDescLabelArray[i].transform.localPosition = pos;
            posY -= skillDescLabelArray[i].localSize.y;
        }
        // Bottom padding that matches the top gap, so the background height is the distance from
        // the top to this point.
        posY -= 14;

        skillBg.height = (int)((y - posY));
    }

    /// <summary>
    /// Returns how many skill slots are unlocked, from 1 to 3 for PvP and as given by the table
    /// digit for PVE; heroes of grade 2 or lower always get 1.
    /// </summary>
    private int GetOpenedSkill(HeroTemplateVO heroTmpl, int stars, bool isPVE)
    {
        if (heroTmpl.grade <= 2)
        {
            return 1;
        }
        if (stars == 0)
        {
            // At zero stars, a hero with no base hero, or one that is its own base hero, gets 1
            // without a table lookup.
            if (heroTmpl.baseheroID == 0)
            {
                return 1;
            }
            if (heroTmpl.baseheroID > 0 && heroTmpl.baseheroID == heroTmpl.heroID)
            {
                return 1;
            }
        }
        // The growth key is the hero id times 100 plus the star level, for example hero 102 at 3
        // stars gives 10203; a missing entry falls through to 1.
        GrowupskillTemplateVO growupskillTemplateVO = GrowupskillTemplateVODataCenter.GetTemplateVO(heroTmpl.heroID * 100 + stars, true);
        if (growupskillTemplateVO != null)
        {
            if (isPVE)
            {
                // The last entry of skillOpen is read as a digit character and turned into its
                // number by subtracting '0', so '3' gives 3.
                return growupskillTemplateVO.skillOpen[growupskillTemplateVO.skillOpen.Length - 1] - (int)'0';
            }
            else
            {
                // skillPVP2 is checked first, so it takes priority and gives 3; skillPVP1 alone
                // gives 2; neither gives the default 1.
                if (growupskillTemplateVO.skillPVP2 == 1)
                {
                    return 3;
                }
                else if (growupskillTemplateVO.skillPVP1 == 1)
                {
                    return 2;
                }
            }
        }
        return 1;
    }
    #endregion

    /// <summary>
    /// A panel opened through _OnOpen is closed through the global panel manager; otherwise only
    /// its GameObject is hidden.
    /// </summary>
    public void OnClick()
    {
        if (isOpenByPanelManager)
        {
            UIPanelManagerGlobal.GetInstance().ClosePanel("HeroAttributePanel", false);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
