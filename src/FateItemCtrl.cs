/*
 * Shows one fate entry for a hero: a lit or greyed title and description, plus up to five required
 * items in a grid. Each item is either a hero or a piece of equipment or ornament. SetInfo takes a
 * FateItemData, chooses the lit or grey widgets from hasGot, and fills the text from the story
 * template. It then parses each slot's '|'-separated hero id string with GetFateIdInString and
 * hands the ids to SetItemIcon. SetItemIcon decides whether each requirement is owned and worn,
 * then forwards that to the slot's FateRequiredStuffCtrl. The detail button reports back to
 * msgHandler by SendMessage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Games.LogicObj;
using Games.Asset;

/// <summary>
/// Data for one fate entry: an id, its story template, and whether the player has unlocked it.
/// </summary>
public class FateItemData
{
    public int id;
    public StoryTemplateVO fateTmpl;
    public bool hasGot;
}

public class FateItemCtrl : MonoBehaviour
{
    public GameObject normalBg;
    public GameObject grayBg;
    public UILabel normalTitleText;
    public UILabel grayTitleText;
    public UILabel normalDescText;
    public UILabel grayDescText;
    /// <summary>
    /// Holds the requirement slots. SetInfo addresses indices 0 to 4, so five entries are needed.
    /// </summary>
    public FateRequiredStuffCtrl[] fateStuffArray;
    public UIGrid fateStuffGrid;

    [HideInInspector]
    public FateItemData fateData;
    [HideInInspector]
    public string msgFunction;
    [HideInInspector]
    public GameObject msgHandler;

    public void SetInfo(FateItemData data)
    {
        normalBg.SetActive(data.hasGot);
        grayBg.SetActive(!data.hasGot);

        normalTitleText.gameObject.SetActive(data.hasGot);
        grayTitleText.gameObject.SetActive(!data.hasGot);
        normalDescText.gameObject.SetActive(data.hasGot);
        grayDescText.gameObject.SetActive(!data.hasGot);

        fateData = data;
        StoryTemplateVO fateTmpl = fateData.fateTmpl;
        // Without a template, only the visible title shows "error". The description and
        // required-item grid keep whatever they showed before.
        if (fateTmpl == null)
        {
            if (data.hasGot)
            {
                normalTitleText.text = "error";
            }
            else
            {
                grayTitleText.text = "error";
            }

            return;
        }

        if (data.hasGot)
        {
            normalTitleText.text = StormLocalization.Get(fateTmpl.storyNameID);
            normalDescText.text = StormLocalization.Get(fateTmpl.storyTipsID);
        }
        else
        {
            grayTitleText.text = StormLocalization.Get(fateTmpl.storyNameID);
            grayDescText.text = StormLocalization.Get(fateTmpl.storyTipsID);
        }

        if (fateTmpl == null)
        {
            fateStuffGrid.gameObject.SetActive(false);
            return;
        }

        fateStuffGrid.gameObject.SetActive(true);

        // When equipID1 is set, slot 0 shows the heroID1 heroes alone and slot 1 shows equipID1
        // with those same heroes as its wearers. heroID2 and equipID2 are not read in that case.
        if (fateTmpl.equipID1 > 0)
        {
            SetItemIcon(0, GetFateIdInString(fateTmpl.heroID1), 0);
            SetItemIcon(1, GetFateIdInString(fateTmpl.heroID1), fateTmpl.equipID1);
        }
        else
        {
            SetItemIcon(0, GetFateIdInString(fateTmpl.heroID1), fateTmpl.equipID1);
            SetItemIcon(1, GetFateIdInString(fateTmpl.heroID2), fateTmpl.equipID2);
        }

        SetItemIcon(2, GetFateIdInString(fateTmpl.heroID3), fateTmpl.equipID3);
        SetItemIcon(3, GetFateIdInString(fateTmpl.heroID4), fateTmpl.equipID4);
        SetItemIcon(4, GetFateIdInString(fateTmpl.heroID5), fateTmpl.equipID5);

        // The grid is laid out again after slots have been shown or hidden.
        fateStuffGrid.Reposition();
    }

    private void SetItemIcon(int index, int[] heroIdArray, int equipId)
    {
        bool hasGot = false;
        bool hasEquiped = false;
        // A slot with no hero ids and no equipment id is hidden. So when the hero branch below
        // runs, heroIdArray has at least one entry and index 0 is valid.
        if (heroIdArray.Length <= 0 && equipId <= 0)
        {
            fateStuffArray[index].gameObject.SetActive(false);
            return;
        }

        fateStuffArray[index].gameObject.SetActive(true);

        if (equipId > 0)
        {
            EItemType type = EItemType.EquipmentAndDebris;

            // An id with an equipment template is treated as equipment. Any other id is looked up
            // as an ornament.
            if (EquipTemplateVODataCenter.GetTemplateVO(equipId, false) != null)
            {
                type = EItemType.EquipmentAndDebris;
                // hasGot means the bag holds at least one. hasEquiped then also needs one of the
                // listed heroes to be owned and wearing an item with that id.
                if (BagDataCenter.GetEquipNumById(equipId) > 0)
                {
                    hasGot = true;

                    for (int i = 0; i < heroIdArray.Length; ++i)
                    {
                        HeroData heroData = HeroDataCenter.GetHeroDataByHeroId(heroIdArray[i]);
                        if (heroData != null)
                        {
                            EquipDataInfo[] equipDatas = BagDataCenter.GetEquipsOnHero(heroData.heroServerData.key);
                            foreach (EquipDataInfo info in equipDatas)
                            {
                                if (info != null && info.equipBagInfo.equipId == equipId)
                                {
                                    hasEquiped = true;
                                    break;
                                }
                            }
                            if (hasEquiped)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                type = EItemType.ornaments;

                if (OrnamentDataCenter.GetOrnamentCount(equipId) > 0)
                {
                    hasGot = true;

                    for (int i = 0; i < heroIdArray.Length; ++i)
                    {
                        HeroData heroData = HeroDataCenter.GetHeroDataByHeroId(heroIdArray[i]);
                        if (heroData != null && OrnamentDataCenter.IsOrnamentOnHero(heroData.heroServerData.key, equipId))
                        {
                            hasEquiped = true;
                            break;
                        }
                    }
                }
            }

            // item == equip
            fateStuffArray[index].SetData((int)type, equipId, false, hasGot, hasEquiped);
        }
        else
        {
            // item == hero
            int heroId = 0;
            // Scans from the last id backwards and stops at the first hero the player owns. If
            // none is owned, the first id is shown instead.
            for (int i = heroIdArray.Length - 1; i >= 0; --i)
            {
                heroId = heroIdArray[i];
                if (HeroDataCenter.GetHeroDataByHeroId(heroId) != null)
                {
                    hasGot = true;
                    break;
                }
            }

            if (!hasGot)
            {
                heroId = heroIdArray[0];
            }
            // For heroes, hasEquiped is always passed as true, so the icon dims only when the hero
            // is not owned.
            fateStuffArray[index].SetData((int)EItemType.Hero, heroId, true, hasGot, true);
        }
    }

    /// <summary>
    /// Parses ids such as "101|0|abc|205" into [101, 205]. Empty parts, "0", unparsable text and
    /// non-positive numbers are all dropped.
    /// </summary>
    private int[] GetFateIdInString(string ids)
    {
        string[] idStrArray = ids.Split('|');
        List<int> idList = new List<int>();
        foreach (string idStr in idStrArray)
        {
            if (idStr != string.Empty && idStr != "0")
            {
                try
                {
                    int id = Convert.ToInt32(idStr);
                    if (id > 0)
                    {
                        idList.Add(id);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        return idList.ToArray();
    }

    public void OnDetailBtnClicked()
    {
        if (msgHandler != null && !string.IsNullOrEmpty(msgFunction))
        {
            // The whole item control is sent as the argument, so the handler can read fateData.
            msgHandler.SendMessage(msgFunction, this);
        }
    }
}
