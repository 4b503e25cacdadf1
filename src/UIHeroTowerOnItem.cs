/*
 * A grid cell showing a tower hero's portrait, a selection mark and a tag label.
 */
using UnityEngine;

public class UIHeroTowerOnItem : UISuperGridItemCtrl
{
	public HeroPortraitCtrl heroPortiait;
	public TowerHeroData towerHeroData;
	public UISprite select;
	public UILabel tuijianLabel;
	public override void SetInfo(UISuperGridItemInfo data)
	{
		this.towerHeroData = (data.mDataBase as TowerHeroData);
		// The selection is cleared first. If the data is not a TowerHeroData, or no hero template
		// exists, the portrait and label are left as they were.
		this.SetSelect(false);
		if (this.towerHeroData == null)
		{
			return;
		}
		HeroTemplateVO heroTemplate = StaticDataCenter.GetHeroTemplate((int)this.towerHeroData.heroBean.heroId);
		if (heroTemplate == null)
		{
			return;
		}
		this.heroPortiait.SetPortrait((int)this.towerHeroData.heroBean.heroId, (int)this.towerHeroData.heroBean.traitLv, this.towerHeroData.heroName);
		// The isShouSha tag takes precedence over isTuiJian; the label is hidden only when neither
		// is set.
		if (this.towerHeroData.isShouSha)
		{
			this.tuijianLabel.text = StormLocalization.Get("hero_shousha", new object[0]);
			this.tuijianLabel.gameObject.SetActive(true);
		}
		else if (this.towerHeroData.isTuiJian)
		{
			this.tuijianLabel.text = StormLocalization.Get("hero_tuijian", new object[0]);
			this.tuijianLabel.gameObject.SetActive(true);
		}
		else
		{
			this.tuijianLabel.gameObject.SetActive(false);
		}
	}
	public void SetSelect(bool isSelect)
	{
		this.select.gameObject.SetActive(isSelect);
	}
}
