/*
 * Drives one side's battle HUD: a vertical list of hero portraits, the active hero's portrait, HP
 * and MP bars, kill combo and god beast. InitPlayerInfo grows heroCtrlList by cloning its first
 * item until there is one item per hero. It stacks the items HERO_GRID_HEIGHT apart and hides any
 * extras. Later calls update the active hero, and ClearOneHeroIcon greys out dead ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class PvpPanelInfo : MonoBehaviour
{
    public const int HERO_GRID_HEIGHT = 100;

    public HeroPortraitCtrl heroPortraitCtrl;
    public SliderEffectCtrl mpSlider;
    public PvPHpSlider hpCtrl;

    public GameObject comoObj;
    public UILabel comoNum;

    public UILabel labelNoSkillTip;
    public PvpPanelSkill pvpPanelSkill;
    public PvpPanelGodBeast pvpPanelGodBeast;

    public UIGrid heroGrid;

    private BattleBehaviorCombo comboBehavior;
    public List<PvpheroItemCtrl> heroCtrlList = new List<PvpheroItemCtrl>();

    public void InitPlayerInfo(PvpPlayerInfo pvpPlayerInfo)
    {
        List<HeroBean> heroBeanList = pvpPlayerInfo.heroBeanList;

        pvpPanelGodBeast.InitInfo(pvpPlayerInfo.godBeast);

        // Repositions existing items. Item i sits at y = -100 × i, so the third item (i = 2) is at
        // -200.
        for (int i = 0; i < heroCtrlList.Count; ++i) 
        {
            heroCtrlList[i].transform.localPosition = Vector3.down * HERO_GRID_HEIGHT * i;
            heroCtrlList[i].name = "PvpheroItemCtrl " + (i + 1);
        }

        for (int i = heroCtrlList.Count; i < heroBeanList.Count; ++i)
        {
            // Cloning relies on heroCtrlList already holding at least one item whenever there are
            // more heroes than items.
            PvpheroItemCtrl item = Instantiate(heroCtrlList[0]) as PvpheroItemCtrl;
            item.transform.parent = heroGrid.transform;
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.down * HERO_GRID_HEIGHT * i;

            item.name = "PvpheroItemCtrl " + (i + 1);
            heroCtrlList.Add(item);
        }
        for (int i = 0; i < heroBeanList.Count; ++i)
        {
            heroCtrlList[i].gameObject.SetActive(true);
            heroCtrlList[i].SetInfo(heroBeanList[i].heroId, heroBeanList[i].traitLv);
        }
        // Leftover items from a larger earlier team stay in the list but are hidden.
        for (int i = heroBeanList.Count; i < heroCtrlList.Count; ++i)
        {
            heroCtrlList[i].gameObject.SetActive(false);
        }
    }

    public void InitHero(string roleName, long maxHp, int traitLv, int fightCap, int skillNum, HeroTemplateVO heroVO, List<int> buffList, int curMp)
    {
        if (heroVO != null)
        {
            // The MP bar is set at once, with pvpAnger as its maximum. A null heroVO leaves the
            // whole display untouched.
            mpSlider.SetValue(curMp, (int)(heroVO.pvpAnger), true);
            heroPortraitCtrl.SetPortrait(heroVO, (int)traitLv, (long)fightCap);

            hpCtrl.InitHp(maxHp);
            comoObj.SetActive(false);

            // The no-skill tip shows when skillNum is 0 or less.
            labelNoSkillTip.gameObject.SetActive(skillNum <= 0);
        }
    }

    public void ClearHeroList()
    {
        for (int i = 0; i < heroCtrlList.Count; ++i)
        {
            heroCtrlList[i].gameObject.SetActive(false);
        }
    }

    public void ChangeHeroBuff(List<int> buffList)
    {
    }

    public void ClearOneHeroIcon(int heroIndex)
    {
        // Indexes at or beyond the list count are ignored.
        if (heroCtrlList.Count > heroIndex)
        {
            heroCtrlList[heroIndex].HeroDie();
        }
    }

    public void SetHeroInfo(long curHp, long maxHp, int curMp, int maxMp)
    {
        // Negative HP is clamped to 0 before it reaches the HP bar.
        if (curHp < 0)
        {
            curHp = 0;
        }
        // Without the now flag, the MP bar animates toward the new value.
        mpSlider.SetValue(curMp, maxMp);

        hpCtrl.SetHp(maxHp, curHp);
    }

    public void SetHeroKillCombo(bool isMe, int combo)
    {
        // The combo is shown only when isMe is true and combo is positive. Otherwise it is hidden.
        if (isMe && combo > 0)
        {
            if (comboBehavior == null)
            {
                comboBehavior = comoObj.AddComponent<BattleBehaviorCombo>();
            }
            comoNum.text = combo.ToString();
            comboBehavior.Init(comoNum);
        }
        else
        {
            comoObj.SetActive(false);
        }
    }

    public void ShowCastSkillBlack(int skillIndex)
    {

    }
}
