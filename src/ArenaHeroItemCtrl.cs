/*
 * Grid item that shows one hero's portrait and level, bound either to the player's own HeroData or
 * to an ArenaHeroInfo record. Only the HeroData path also updates the strong-hero red point, and
 * only the ArenaHeroInfo path records a hero key.
 */
using UnityEngine;

public class ArenaHeroItemCtrl : UISuperGridItemCtrl
{
    public HeroData heroData;           //英雄数据
    /// <summary>
    /// Set only from an ArenaHeroInfo binding; a HeroData binding leaves the previous value in
    /// place.
    /// </summary>
    public long mHeroKey;
    #region 显示系

    public UILabel heroLv;
    public HeroPortraitCtrl heroPortrait;


    #endregion

    /// <summary>
    /// 实现UISuperGrid的设置data方法
    /// </summary>
    public override void SetInfo(UISuperGridItemInfo data)
    {
        heroData = data.mDataBase as HeroData;
        // A HeroData without a template matches neither branch, because the second one needs
        // heroData to be null, so the item keeps its old display.
        if (heroData != null && heroData.heroTmpl != null)
        {
            SetData(heroData.heroTmpl, (int)heroData.heroServerData.lv, (int)heroData.heroServerData.traitLv, heroData.heroServerData.fightPower);
            //获取红点对象
            UIRedPointPvpHaveStorngHero go = base.gameObject.GetComponent<UIRedPointPvpHaveStorngHero>();
            //会有控件不需要红点
            if (go != null )
            {
                //获取下红点状态
                object[] obj = RedPointManager.GetInstance().eventDispatcher.GetData(RedPointManager.RedPointType.PvpHaveStrongHero.ToString());
                //处理红点
                go.HandleRedPoint(obj);
                
            }
            return;
        }


        if (heroData == null)
        {
            // Level and trait level arrive as ints here, while the HeroData path casts them from
            // the server data.
            ArenaHeroInfo ctrlData = data.mDataBase as ArenaHeroInfo;
            if (ctrlData != null)
            {
                mHeroKey = ctrlData.key;
                SetData(StaticDataCenter.GetHeroTemplate(ctrlData.heroId), ctrlData.lv, ctrlData.traitLv, ctrlData.fightPower);
                return;
            }

        }


    }
    /// <summary>
    /// 设置英雄头像数据
    /// </summary>
    /// <param name="heroTmpl">英雄数据</param>
    /// <param name="lv">等级</param>
    /// <param name="stratum">品阶</param>
    /// <param name="power">战力</param>
    public void SetData(HeroTemplateVO heroTmpl, int lv, int stratum, long power)
    {
        // A missing template leaves the portrait and the level label unchanged.
        if (heroTmpl == null)
            return;

        heroPortrait.SetPortrait(heroTmpl, stratum, power);
        heroLv.text = "Lv." + lv;
    }

    /// <summary>
    /// 获取当前数据
    /// </summary>
    /// <returns></returns>
    public HeroData GetThisData()
    {
        return heroData;
    }
}
