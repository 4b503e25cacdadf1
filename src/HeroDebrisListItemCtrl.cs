/*
 * Fills one grid cell for a hero fragment stack with a quality-coloured name, a portrait, a
 * held/required progress label (green when enough, red otherwise), and either a synthesise button
 * or an acquire button. The click handlers use data and fragmentID stored by SetInfo, so SetInfo
 * must run first.
 */
using UnityEngine;

public class HeroDebrisListItemCtrl : UISuperGridItemCtrl
{
    public HeroDebrisData data;
    public HeroPortraitCtrl portrait;
    public UILabel labelName;
    public UILabel labelProgress;
    public UISprite spriteQualityMark;
    public GameObject goSynthesisEnableBtn;
    public GameObject goAcquireBtn;
    public GameObject goIsPvp;
    private int fragmentID;

	public override void SetInfo(UISuperGridItemInfo _data)
	{		
		data = (HeroDebrisData)_data.mDataBase;
        HeroFragmentTemplateVO tp = data.heroDebrisTmpl;
        // The hero template ID is the fragment ID divided by 100 in integer division, so fragment
        // 10305 maps to hero 103.
        HeroTemplateVO temp = StaticDataCenter.GetHeroTemplate(data.heroDebrisServerData.heroFragmentId / 100);
		if(tp == null)
		{
			Debug.Log(string.Format("Hero debris template id = {0} is null",data.heroDebrisServerData.heroFragmentId));
			return;
		}
		if(temp == null)
		{
			Debug.Log(string.Format("Hero template id = {0} is not found",data.heroDebrisServerData.heroFragmentId / 100));
			return;
		}
        // fragmentID holds the fragment template's heroID, which the acquire button passes to the
        // material-origin panel.
        this.fragmentID = tp.heroID;
        this.labelName.text = MUtils.GetHeroQualityColor(tp.grade) + StormLocalization.Get(tp.nameID) + "[-]";
        this.portrait.SetPortrait(temp, 0);
        this.spriteQualityMark.spriteName = MUtils.GetFragmentQualityBgName(temp.grade, temp.reincarnation == 1);
        bool heroOwned = HeroDataCenter.IsHeroOwned_Reincarnation(data.heroDebrisServerData.heroFragmentId / 100);
        if (data.heroDebrisServerData.count >= tp.synthesis)
        {
            this.labelProgress.text = "[5eff19]" + data.heroDebrisServerData.count+"[-]/"+tp.synthesis;
        }
        else
        {
            labelProgress.text = "[ff1f00]" + data.heroDebrisServerData.count + "[-]/" + tp.synthesis;
        }
        // Synthesis is offered only when the hero is not owned and the count reaches the required
        // amount, such as 30/30. An owned hero with enough fragments still gets the acquire
        // button.
        bool synthesisEnable = !heroOwned && !(data.heroDebrisServerData.count < tp.synthesis);
        goSynthesisEnableBtn.SetActive(synthesisEnable);
        goAcquireBtn.SetActive(!synthesisEnable);
        goIsPvp.SetActive(ArenaDataCenter.IsHeroInPvp_Reincarnation(data.heroDebrisServerData.heroFragmentId / 100));
    }


    public void OnSynthesisBtnClicked()
    {
        HeroDataCenter.CompoundHero(data.heroDebrisServerData.heroFragmentId, data.heroDebrisServerData.key);
    }

    public void OnAcquireBtnClicked()
    {
        UIPanelManagerGlobal.GetInstance().OpenPanel(UIPanelDefine.MaterialOriginPanel, fragmentID, (int)EItemType.HeroDebris);
    }
}
