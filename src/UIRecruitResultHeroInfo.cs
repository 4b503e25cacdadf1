 /*
  * Shows a recruited hero's details. It looks up the hero location template by id, fills six
  * labels from localized text, and colours the name by the hero's grade. Four of those labels are
  * then hidden and brought back one by one with a fly-in from the right. Each fly-in is scheduled
  * as a function step in a TweenArray on lineLeft.
  */
 using UnityEngine;


public class UIRecruitResultHeroInfo : MonoBehaviour
{
    public UILabel heroNameValue;
    public UILabel heroLocationValue;
    public UILabel coreSkillValue;
    public UILabel coreSkillTipValue;
    public UILabel unlockLvValue;
    public UILabel heroTipValue;
    public GameObject lineLeft;

    public void SetInfo(int heroId)
    {
        // The location template is keyed by the same id. Its own heroID then finds the hero
        // template that supplies the grade for the name colour.
        HeroLocationTemplateVO locationTmpl = HeroLocationTemplateVODataCenter.GetTemplateVO(heroId);
        this.SetInfo(locationTmpl);

        // These four are hidden so that FlyInAnimation's SetActive(true) is what reveals them. The
        // name and tip labels stay visible throughout.
        heroLocationValue.gameObject.SetActive(false);
        coreSkillValue.gameObject.SetActive(false);
        unlockLvValue.gameObject.SetActive(false);
        coreSkillTipValue.gameObject.SetActive(false);

        // The four fly-ins get delays of 0, 0.1, 0.1 and 0.1 seconds in the order location, core
        // skill, unlock level, core skill tip.
        TweenArray.Begin(
            lineLeft,
            0.4f,
            new TweenFunctionData(this.gameObject, 0f, delegate () { this.FlyInAnimation(heroLocationValue.gameObject); }),
            new TweenFunctionData(this.gameObject, 0.1f, delegate () { this.FlyInAnimation(coreSkillValue.gameObject); }),
            new TweenFunctionData(this.gameObject, 0.1f, delegate () { this.FlyInAnimation(unlockLvValue.gameObject); }),
            new TweenFunctionData(this.gameObject, 0.1f, delegate () { this.FlyInAnimation(coreSkillTipValue.gameObject); })
            );
    }

    void SetInfo(HeroLocationTemplateVO tmpl)
    {
        HeroTemplateVO heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(tmpl.heroID);
        heroNameValue.text = MUtils.GetHeroQualityColor(heroTmpl.grade) + StormLocalization.Get(tmpl.nameType) + "[-]";
        heroLocationValue.text = StormLocalization.Get(tmpl.heroLocationID);
        coreSkillValue.text = StormLocalization.Get(tmpl.coreSkillsID);
        coreSkillTipValue.text = StormLocalization.Get(tmpl.coreSkillsTipsID);
        unlockLvValue.text = StormLocalization.Get(tmpl.unlockLvID);
        heroTipValue.text = StormLocalization.Get(tmpl.heroTipsID);
    }

    void FlyInAnimation(GameObject go)
    {
        float width = 300f;

        go.SetActive(true);

        // The target is wherever the label sits when this is called. The label is then shifted 300
        // units right, so one at x = -50 starts at 250 and tweens back to -50 over 0.3 seconds.
        Vector3 position = go.transform.localPosition;
        go.transform.localPosition = new Vector3(position.x + width, position.y, position.z);

        TweenPosition.Begin(go, 0.3f, position);

        // The array ends with a function step that sets the stored position exactly.
        TweenArray.Begin(
            go,
            0.3f,
            new TweenPositionData(go, 0.3f, position),
            new TweenFunctionData(go, 0f, delegate () {
                go.transform.localPosition = position;
            })
            );
    }
}
