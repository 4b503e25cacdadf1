/*
 * Lets the player choose a head icon from hero pictures. On each hero data update it builds one
 * entry per distinct picture from the hero template table, keeping the highest-grade template for
 * each picture. An entry is marked owned if the player has any hero with that picture. The entries
 * are sorted owned first, then by grade and ID, and loaded into the grid. Clicks on owned entries
 * select them, unless the click-counting sequence in CalculateClick writes the MyIcon preference
 * and consumes the click. The OK button sends the selected picture as the new head icon and closes
 * the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIChangeIconPanel : UIPanelCtrlBase
{
    public UISuperGrid heroListGrid;
    public GameObject heroItemObj;
    public HeroIconItemCtrl curSelectedIcon;
    private int icon = 0;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, HeroDataUpdate, true);
    }

    protected override void _OnClose()
    {
        base._OnClose();

        DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, HeroDataUpdate);
    }

    public void HeroDataUpdate(params object[] paras)
    {
        List<HeroIconData> heroDataList = new List<HeroIconData>();

        List<HeroData> myHeroDataList = HeroDataCenter.GetHeroData();

        bool dateIsExist = false;

        bool isHave = false;
        // Example: templates A (grade 1), B (grade 2) and C (grade 1) all share one picture. B
        // replaces A's entry and carries A's ownership, and C only adds its own ownership to B's
        // entry. A template with equal grade keeps the existing entry.
        foreach (HeroTemplateVO hTmpl in HeroTemplateVODataCenter.instance.array)
        {
            dateIsExist = false;
            isHave = false;
            foreach (HeroIconData heroIData in heroDataList)
            {
                if (heroIData.heroPic == hTmpl.piture)
                {
                    // The loop breaks right after Remove, so changing the list inside the foreach
                    // does not throw.
                    if (heroIData.heroGrade < hTmpl.grade)
                    {
                        isHave = heroIData.isRoleHave;
                        heroDataList.Remove(heroIData);
                    }
                    else
                    {
                        dateIsExist = true;
                        // A lower or equal grade template adds its own ownership to the kept
                        // entry, so the entry counts as owned if any hero with that picture is
                        // owned.
                        heroIData.isRoleHave = heroIData.isRoleHave || myHeroDataList.Exists(h => h.heroTmpl.heroID == hTmpl.heroID);
                    }
                    break;
                }
            }
            if (dateIsExist)
            {
                continue;
            }
            HeroIconData heroIconData = new HeroIconData();
            heroIconData.heroGrade = hTmpl.grade;
            heroIconData.heroID = hTmpl.heroID;
            heroIconData.heroPic = hTmpl.piture;
            heroIconData.isRoleHave = false || isHave;
            heroIconData.isGoldPurpleHero = (hTmpl.reincarnation == 1);
            // This ownership scan runs only when ownership was not carried over from a replaced
            // entry.
            if (!heroIconData.isRoleHave)
            {
                foreach (HeroData hData in myHeroDataList)
                {
                    if (hData.heroTmpl.heroID == heroIconData.heroID)
                    {
                        heroIconData.isRoleHave = true;
                        break;
                    }
                }
            }

            heroDataList.Add(heroIconData);
        }
        MUtils.QuickSort<HeroIconData>(heroDataList, 0, heroDataList.Count - 1);
        heroListGrid.SetInfoList<HeroIconData>(heroDataList, heroItemObj);
        // Grid clicks are routed by method name to OnHeroItemClicked on this game object.
        heroListGrid.SetCallBackFunction(gameObject, "OnHeroItemClicked", true);
    }

    public void OnHeroItemClicked(HeroIconItemCtrl heroCtrl)
    {
        // Clicks on unowned icons are ignored entirely: they neither change the selection nor feed
        // CalculateClick.
        if(!heroCtrl.heroData.isRoleHave)
        {
            return;
        }
        // The previous selection is cleared before CalculateClick runs, so a click that it
        // consumes leaves nothing selected.
        if (curSelectedIcon != null)
        {
            curSelectedIcon.SetSelectedState(false);
            curSelectedIcon = null;
        }
        
        //隐藏彩蛋
        if(CalculateClick(heroCtrl.nDataIndex))
        {
            return;
        }

        curSelectedIcon = heroCtrl;
        curSelectedIcon.SetSelectedState(true);

        heroListGrid.SelectItem(heroCtrl.nDataIndex);
        
    }

    //被点击第几次了
    public bool CalculateClick(int index)
    {
        // Clicks on grid positions 0 to 2 lower or raise the counter by steps that depend on its
        // current range, and any position above 3 resets it to 0. For example, a first click on
        // position 0 takes it from 0 to -29. Returning true consumes the click.
        if (index == 0)
        {
            if (icon > -440)
            {
                icon -= 29;
            }
            else if (icon > -620)
            {
                icon -= 122;
            }
            else
            {
                icon -= 513;
            }
        }
        else if (index == 1)
        {
            if (icon > -470)
            {
                icon -= 61;
            }
            else if (icon > -740)
            {
                icon += 147;
            }
            else
            {
                icon -= 138;
            }
        }
        else if (index == 2)
        {
            if (icon > -530)
            {
                icon -= 88;
            }
            else if (icon > -590)
            {
                icon += 557;
            }
            else
            {
                icon -= 214;
            }
        }
        else if (index == 3)  //时间轴
        {
            // A negative counter gains 31. Once that makes it positive, it is stored in
            // Main.myIcon and the MyIcon preference.
            if (icon < 0)  //退回第一阶段
            {
                icon += 31;
                if (icon > 0)
                {
                    Main.myIcon = icon;
                    PlayerPrefs.SetInt("MyIcon", Main.myIcon);
                    return true;
                }
            }
            else
            {
                // Example: at 15 seconds after startup, a counter of 0 becomes 10, which is not
                // above 15. A second click makes it 20, which is above 15, so -434 is written to
                // the preference.
                if (Time.realtimeSinceStartup < 60)
                {
                    icon += 10;
                    if (Time.realtimeSinceStartup < icon)
                    {
                        icon = -434;
                        PlayerPrefs.SetInt("MyIcon", icon);
                        return true;
                    }
                }
            }
            // Every position-3 click that gets here clears a Main.myIcon of exactly 1 and deletes
            // its preference key.
            if (Main.myIcon == 1)
            {
                Main.myIcon = 0;
                PlayerPrefs.DeleteKey("MyIcon");               
            }            
        }
        else//其他头像点击都会重置计数
        {
            icon = 0;
        }

        return false;
    }

    public void onChangeIconOKClick()
    {
        // An owned selection is required; otherwise the button does nothing and the panel stays
        // open.
        if (curSelectedIcon != null && curSelectedIcon.heroData != null && curSelectedIcon.heroData.isRoleHave)
        {
            RoleCGMessage.CG_Change_HeadIcon(curSelectedIcon.heroData.heroPic);
            CloseClick();
        }
    }
}
