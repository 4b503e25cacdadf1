/*
 * A Unity panel for enhancing an ornament: the player picks a target ornament, fills material
 * slots with other ornaments, sees a preview of the level and stat gains, and sends an enhancement
 * request. OpenAndSetData hooks the list panel's choose callback, clears the selection, shows the
 * target and asks for slot data; UpdateOrnamentInfo then builds the sorted list that the
 * previous/next buttons step through. SetTargetData works out the level cap and the next-level
 * template, which SetStrengthOrnaments and SetPropertyAttToedData both rely on, so it must run
 * before any preview. OnQiangHuaClicked gathers material keys, checks gold and sends the request
 * after a delay; StrengthSuccess resets the selection.
 */
using System.Collections.Generic;
using SG;
using Module.Log;
using UnityEngine;
using UnityEngine.UI;
using Module.Audio;

public class OrnamentStrengthPanel : MonoBehaviour
{
    /// <summary>
    /// Both delays feed Invoke in OnQiangHuaClicked: the panel effect starts at 1.12 s and the
    /// server message goes at 2 s, so the effect always starts before the request is sent.
    /// </summary>
    public const float DelaySendMsgToServerTime = 2f;
    public const float DelayAniPlayTime = 1.12f;

    public UIButton btnPreOrnament;
    public UIButton btnNextOrnament;
    public UIButton btnQiangHua;
    public UIButton btnOneKeyAddMaterial;
    public UIButton btnQiangHuaGray;
    public UIButton btnOneKeyAddMaterialGray;
    public UIParticleEffect strengthEffect;

    public UIIconCtrl targetOrnament;

    public UILabel lblEnhanceLev;
    public UILabel lblStarLev; 

    public UILabel lbltOrnamentLev;
    public UILabel lbltOrnamentAndHeroName;
    public UILabel lblOrnamentExp;
    public UISlider expSlider;

    public UILabel lblProperty1;
    public UILabel lblProperty2;
    public UILabel lblProperty3;
    public NumberEffect addValue1;
    public NumberEffect addValue2;
    public NumberEffect addValue3;

    public UILabel lblOrnamentLevTo;
    public UISlider expSliderTo;
    public UILabel lblAddValue1To;
    public UILabel lblAddValue2To;
    public UILabel lblAddValue3To;

    public UILabel lblConsumeYinLiang;

    public List<UIOrnamentStrengthItem> useItems;
    public UIOrnamentStrengthChooseListPanel ornamentListPanel;

    [HideInInspector]
    public OrnamentsUpTemplateVO nextStrengthUpData;

    private OrnamentDataInfo defaultOpenOrnament;

    private List<OrnamentDataInfo> dataInfoList;
    private int maxStrengthLev;
    /// <summary>
    /// Stays -1 until UpdateOrnamentInfo runs, or when the target is not in dataInfoList; at -1 the
    /// previous button is hidden and the next button jumps to index 0.
    /// </summary>
    private int curOrnamentIndex = -1;

    [HideInInspector]
    public List<OrnamentDataInfo> choosedOrnamentItemsData = new List<OrnamentDataInfo>();
    [HideInInspector]
    public int totalMoney;
    /// <summary>
    /// Captured when enhance is clicked and read later by SendStrengthMsgToServer, so it must not
    /// be rebuilt during the delay.
    /// </summary>
    private List<long> materials;

    public void OpenAndSetData(OrnamentDataInfo data = null)
    {
        // Picking materials in the list panel calls SetStrengthOrnaments directly with the chosen
        // list.
        ornamentListPanel.choosedItemEvent = SetStrengthOrnaments;

        // InitData nulls defaultOpenOrnament first, so SetInitStrengthOrnaments only empties the
        // slots and preview and does not recompute for a stale target.
        InitData();

        defaultOpenOrnament = data;
        SetTargetData(data);
        gameObject.SetActive(true);

        DynamicDataCenter.RequestData(EmDataType.ORNAMENT_IN_SLOT, UpdateOrnamentInfo, true);
    }

    private void InitData()
    {
        defaultOpenOrnament = null;
        SetInitStrengthOrnaments();
    }

    private void UpdateOrnamentInfo(params object[] objs)
    {
        // Each entry's hero sort value is refreshed before the list is sorted with the bag sort
        // function.
        dataInfoList = OrnamentDataCenter.GetShiPingsInBagExcludeExp();
        foreach (var p in dataInfoList)
        {
            p.UpdateHeroSortValue();
        }
        dataInfoList.Sort(OrnamentDataInfo.BagListSortFunc);

        // IndexOf gives -1 when the target is null or not in the list, which hides the previous
        // button.
        curOrnamentIndex = dataInfoList.IndexOf(defaultOpenOrnament);
        UpdateChangeOrnamentButtonState();

        // The target is shown again so its labels reflect the freshly loaded data.
        SetTargetData(defaultOpenOrnament);
    }

    private void SetTargetData(OrnamentDataInfo data)
    {
        defaultOpenOrnament = data;
        if (defaultOpenOrnament == null) return;

        targetOrnament.SetOrnamentWithOutName(defaultOpenOrnament);
        lblEnhanceLev.text = string.Format("Lv.{0}", defaultOpenOrnament.OrnamentBagInfo.lv);
        lblStarLev.text = defaultOpenOrnament.OrnamentBagInfo.refinelv.ToString();

        // The cap is the highest template level of the target's grade whose LimitLv the role has
        // reached, clamped to upperLimit; e.g. role level 30 with templates up to lv 40 that
        // unlock at their own level gives 30, and an upperLimit of 25 lowers it to 25.
        maxStrengthLev = 0;
        foreach (var data1 in OrnamentsUpTemplateVODataCenter.instance.array)
        {
            if (data1 != null && data1.LimitLv <= RoleDataCenter.roleInfoData.roleInfoBean.lv
                && data1.grade == defaultOpenOrnament.ornamentsTempVO.grade && maxStrengthLev < data1.lv)
            {
                maxStrengthLev = data1.lv;
            }
        }

        if (maxStrengthLev > StaticDataCenter.GetConstVO().upperLimit)
        {
            maxStrengthLev = StaticDataCenter.GetConstVO().upperLimit;
        }

        // Below the cap the next template is lv + 1; at the cap the current level's template is
        // used instead.
        if (defaultOpenOrnament.OrnamentBagInfo.lv < StaticDataCenter.GetConstVO().upperLimit
            && defaultOpenOrnament.OrnamentBagInfo.lv < maxStrengthLev)
        {
            nextStrengthUpData = StaticDataCenter.GetOrnamentsUpTemplateData(defaultOpenOrnament.ornamentsTempVO.grade, defaultOpenOrnament.OrnamentBagInfo.lv + 1);
        }
        else
        {
            nextStrengthUpData = StaticDataCenter.GetOrnamentsUpTemplateData(defaultOpenOrnament.ornamentsTempVO.grade, defaultOpenOrnament.OrnamentBagInfo.lv);
        }

        lbltOrnamentLev.text = "Lv." + defaultOpenOrnament.OrnamentBagInfo.lv + "/" + maxStrengthLev;

        // The active and gray versions of each button swap exactly at the cap, so only one of each
        // pair is visible.
        btnQiangHua.gameObject.SetActive(defaultOpenOrnament.OrnamentBagInfo.lv < maxStrengthLev);
        btnOneKeyAddMaterial.gameObject.SetActive(defaultOpenOrnament.OrnamentBagInfo.lv < maxStrengthLev);
        btnQiangHuaGray.gameObject.SetActive(defaultOpenOrnament.OrnamentBagInfo.lv >= maxStrengthLev);
        btnOneKeyAddMaterialGray.gameObject.SetActive(defaultOpenOrnament.OrnamentBagInfo.lv >= maxStrengthLev);

        var heroData = HeroDataCenter.GetHeroDataByHeroKey(defaultOpenOrnament.OrnamentBagInfo.heroKey);
        if (heroData != null)
        {
            // Colour tags wrap each name and are closed by "[-]"; the hero's name is added in
            // parentheses only when heroKey resolves to a hero.
            lbltOrnamentAndHeroName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(defaultOpenOrnament.ornamentsTempVO.grade), StormLocalization.Get(defaultOpenOrnament.ornamentsTempVO.nameID)) +
                        string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(heroData.heroTmpl.grade), StormLocalization.Get(heroData.heroTmpl.nameType));
        }
        else
        {
            lbltOrnamentAndHeroName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(defaultOpenOrnament.ornamentsTempVO.grade), StormLocalization.Get(defaultOpenOrnament.ornamentsTempVO.nameID));
        }

        if (nextStrengthUpData != null)
        {
            lblOrnamentExp.text = defaultOpenOrnament.OrnamentBagInfo.exp + "/" + nextStrengthUpData.exp;
            expSlider.value = (float)defaultOpenOrnament.OrnamentBagInfo.exp / nextStrengthUpData.exp;
        }
        else
        {
            lblOrnamentExp.text = string.Empty;
        }

        SetPropertyAttData();
        // Reapplies the current selection so the slots, cost and preview are recomputed for this
        // target.
        SetStrengthOrnaments(choosedOrnamentItemsData);
    }

    public void OnPreEquipBtnClicked()
    {
        // At index 0, or -1 before loading, there is nothing earlier to step to.
        if (curOrnamentIndex <= 0) return;
        curOrnamentIndex--;
        defaultOpenOrnament = dataInfoList[curOrnamentIndex];
        UpdateChangeOrnamentButtonState();
        // The selection is cleared before switching, so materials chosen for the previous target
        // do not carry over.
        choosedOrnamentItemsData.Clear();
        SetTargetData(defaultOpenOrnament);
    }

    public void OnNextEquipBtnClicked()
    {
        if (curOrnamentIndex >= dataInfoList.Count - 1) return;
        curOrnamentIndex++;
        defaultOpenOrnament = dataInfoList[curOrnamentIndex];
        UpdateChangeOrnamentButtonState();
        choosedOrnamentItemsData.Clear();
        SetTargetData(defaultOpenOrnament);
    }

    private void UpdateChangeOrnamentButtonState()
    {
        btnPreOrnament.gameObject.SetActive(curOrnamentIndex > 0);
        btnNextOrnament.gameObject.SetActive(curOrnamentIndex < dataInfoList.Count - 1);
    }

    public void SetPropertyAttData()
    {
        // Every display slot is reset first; a numValue of 0 is what marks a slot as free below.
        lblProperty1.text = string.Empty;
        lblProperty2.text = string.Empty;
        lblProperty3.text = string.Empty;
        addValue1.lastStr = string.Empty;
        addValue2.lastStr = string.Empty;
        addValue3.lastStr = string.Empty;
        addValue1.numValue = 0;
        addValue2.numValue = 0;
        addValue3.numValue = 0;

        var ornamentsTemp = defaultOpenOrnament.ornamentsTempVO;
        var ornamentsInfo = defaultOpenOrnament.OrnamentBagInfo;

        if (ornamentsTemp != null)
        {
            // The three arrays are parallel and must stay in the same order: per-level growth,
            // base value and localization key for each stat.
            var arr = new[] { ornamentsTemp.attackUp, ornamentsTemp.hpUp, ornamentsTemp.hitUp, ornamentsTemp.critUp, ornamentsTemp.dodgeUp, ornamentsTemp.tenacityup, ornamentsTemp.blockup, ornamentsTemp.stormup };
            var arrValue = new[] { ornamentsTemp.attack, ornamentsTemp.hp, ornamentsTemp.hit, ornamentsTemp.crit, ornamentsTemp.dodge, ornamentsTemp.tenacity, ornamentsTemp.block, ornamentsTemp.storm };
            string[] refineScnameStrArr = { "EquipRefineType1", "EquipRefineType3", "EquipRefineType7", "EquipRefineType4", "EquipRefineType6", "EquipRefineType5", "EquipRefineType8", "EquipRefineType9" };

            // Only stats with nonzero growth are shown, filling at most three slots; any further
            // stats are not displayed.
            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i] != 0)
                {
                    // A stat whose computed value comes out as 0 leaves its slot counted as free,
                    // so the next stat takes that slot.
                    if (addValue1.numValue == 0)
                    {
                        lblProperty1.text = StormLocalization.Get(refineScnameStrArr[i]) + ":";
                        addValue1.lastStr = i > 1 ? "%" : string.Empty;
                        // Indexes 0 and 1 are flat values; the rest are stored in hundredths and
                        // shown with "%", e.g. crit base 200, critUp 50, lv 4 gives (200 + 200) /
                        // 100 = 4 "%".
                        addValue1.numValue = i > 1 ? (arrValue[i] + arr[i] * ornamentsInfo.lv) / 100.0f : arrValue[i] + arr[i] * ornamentsInfo.lv;
                    }
                    else if (addValue2.numValue == 0)
                    {
                        lblProperty2.text = StormLocalization.Get(refineScnameStrArr[i]) + ":";
                        addValue2.lastStr = i > 1 ? "%" : string.Empty;
                        addValue2.numValue = i > 1 ? (arrValue[i] + arr[i] * ornamentsInfo.lv) / 100.0f : arrValue[i] + arr[i] * ornamentsInfo.lv;
                    }
                    else if (addValue3.numValue == 0)
                    {
                        lblProperty3.text = StormLocalization.Get(refineScnameStrArr[i]) + ":";
                        addValue3.lastStr = i > 1 ? "%" : string.Empty;
                        addValue3.numValue = i > 1 ? (arrValue[i] + arr[i] * ornamentsInfo.lv) / 100.0f : arrValue[i] + arr[i] * ornamentsInfo.lv;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the slots, cost and preview labels to the empty state.
    /// </summary>
    private void SetInitStrengthOrnaments()
    {
        this.choosedOrnamentItemsData.Clear();
        if (defaultOpenOrnament != null)
        {
            SetStrengthOrnaments(this.choosedOrnamentItemsData);
        }

        foreach (UIOrnamentStrengthItem item in useItems)
        {
            item.SetBaseData(null, this.gameObject);
        }

        totalMoney = 0;
        lblConsumeYinLiang.text = totalMoney.ToString();

        lblOrnamentLevTo.text = string.Empty;
        expSliderTo.value = 0f;
        lblAddValue1To.text = string.Empty;
        lblAddValue2To.text = string.Empty;
        lblAddValue3To.text = string.Empty;
    }

    private void SetStrengthOrnaments(List<OrnamentDataInfo> choosedItemsData)
    {
        // Slots fill in useItems order; chosen items beyond the slot count are neither shown nor
        // added to the total, e.g. 5 slots and 3 chosen fill three and empty two.
        this.choosedOrnamentItemsData = choosedItemsData;
        totalMoney = 0;
        int i = 0;
        foreach (UIOrnamentStrengthItem item in useItems)
        {
            if (i < this.choosedOrnamentItemsData.Count)
            {
                item.SetBaseData(choosedOrnamentItemsData[i], this.gameObject);
                totalMoney += choosedOrnamentItemsData[i].provideExp;
                i++;
            }
            else
            {
                item.SetBaseData(null, this.gameObject);
            }
        }

        lblConsumeYinLiang.text = totalMoney.ToString();
        SetPropertyAttToedData(totalMoney);
    }

    /// <summary>
    /// Previews the outcome of adding addExp by walking the level templates, resetting every
    /// preview label first so earlier results don't linger.
    /// </summary>
    public void SetPropertyAttToedData(int addExp)
    {
        lblOrnamentLevTo.text = string.Empty;
        expSliderTo.value = 0f;
        lblAddValue1To.text = string.Empty;
        lblAddValue2To.text = string.Empty;
        lblAddValue3To.text = string.Empty;

        if (nextStrengthUpData != null)
        {
            lblOrnamentExp.text = defaultOpenOrnament.OrnamentBagInfo.exp + "/" + nextStrengthUpData.exp;
            expSlider.value = (float)defaultOpenOrnament.OrnamentBagInfo.exp / nextStrengthUpData.exp;
        }
        else
        {
            expSlider.value = 0f;
            lblOrnamentExp.text = string.Empty;
        }

        var list = new List<OrnamentsUpTemplateVO>();
        // Collects templates of the target's grade with levels above the current one and up to the
        // cap, in the array's own order.
        foreach (var data1 in OrnamentsUpTemplateVODataCenter.instance.array)
        {
            if (data1.grade == defaultOpenOrnament.ornamentsTempVO.grade
                && data1.lv > defaultOpenOrnament.OrnamentBagInfo.lv
                && data1.lv <= maxStrengthLev)
            {
                list.Add(data1);
            }
        }
        // At the cap no levels qualify, so only the current bar from above stays.
        if (list == null || list.Count == 0) return;

        // Walk: each level whose need is covered is paid for and the walk continues; the first one
        // not covered stops it. E.g. lv 3, exp 20, add 100, lv 4 needs 50, lv 5 needs 80: 120
        // becomes 70 after lv 4, then 70 < 80 stops at lv 4, shown as +1 and "70/80".
        int exp = defaultOpenOrnament.OrnamentBagInfo.exp + addExp;
        int expTo = 0;
        int addofLev = defaultOpenOrnament.OrnamentBagInfo.lv;
        foreach (var data in list)
        {
            if (exp >= data.exp)
            {
                exp -= data.exp;
                // Reaching the cap pins the bar full at that level's need, and any leftover exp is
                // dropped.
                if (data.lv == maxStrengthLev)
                {
                    expTo = data.exp;
                    exp = expTo;
                    addofLev = maxStrengthLev;
                }
            }
            else
            {
                expTo = data.exp;
                addofLev = data.lv - 1;
                break;
            }
        }

        addofLev = addofLev - defaultOpenOrnament.OrnamentBagInfo.lv;
        // expTo stays 0 when the walk runs out without stopping or hitting the cap, which leaves
        // the exp text set above.
        if (expTo > 0)
        {
            lblOrnamentExp.text = exp + "/" + expTo;
            expSliderTo.value = (float)exp / expTo;
        }

        if (addofLev != 0)
        {
            // With a predicted level gain, the current bar is emptied and only the preview bar
            // shows progress.
            expSlider.value = 0f;
            lblOrnamentLevTo.text = "Lv.+" + addofLev;

            var ornamentsTemp = defaultOpenOrnament.ornamentsTempVO;
            if (ornamentsTemp != null)
            {
                var arr = new[] { ornamentsTemp.attackUp, ornamentsTemp.hpUp, ornamentsTemp.hitUp, ornamentsTemp.critUp, ornamentsTemp.dodgeUp, ornamentsTemp.tenacityup, ornamentsTemp.blockup, ornamentsTemp.stormup };
                for (int i = 0; i < arr.Length; i++)
                {
                    if (arr[i] != 0)
                    {
                        if (string.IsNullOrEmpty(lblAddValue1To.text))
                        {
                            // The gain is growth × levels gained, with the same /100 and "%" rule
                            // for indexes above 1, e.g. hitUp 30 over +2 levels shows "+0.6%".
                            lblAddValue1To.text = "+" + (i > 1 ? (arr[i] * addofLev / 100.0f).ToString() : (arr[i] * addofLev).ToString()) + (i > 1 ? "%" : string.Empty);
                        }
                        else if (string.IsNullOrEmpty(lblAddValue2To.text))
                        {
                            lblAddValue2To.text = "+" + (i > 1 ? (arr[i] * addofLev / 100.0f).ToString() : (arr[i] * addofLev).ToString()) + (i > 1 ? "%" : string.Empty);
                        }
                        else if (string.IsNullOrEmpty(lblAddValue3To.text))
                        {
                            lblAddValue3To.text = "+" + (i > 1 ? (arr[i] * addofLev / 100.0f).ToString() : (arr[i] * addofLev).ToString()) + (i > 1 ? "%" : string.Empty);
                        }
                    }
                }
            }
        }
    }


    public void ClosePanel()
    {
        // The choose callback and the data callback are both removed, so a closed panel no longer
        // reacts to the list panel or to data updates.
        ornamentListPanel.choosedItemEvent = null;
        gameObject.SetActive(false);

        DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENT_IN_SLOT, UpdateOrnamentInfo);
        ornamentListPanel.Close();
    }

    private void OnOpenOrnamentListClicked(UIOrnamentStrengthItem item)
    {
        // The list panel opens for a non-null candidate list, even an empty one; at the cap a
        // notice is shown instead.
        if (defaultOpenOrnament == null || defaultOpenOrnament.OrnamentBagInfo == null) return;
        if (defaultOpenOrnament.OrnamentBagInfo.lv >= maxStrengthLev)
        {
            MUtils.ShowNoticeWithoutCancel(StormLocalization.Get("OrnamentEnhanceReachMax"));
            return;
        }
        var ornamentsPieceList = OrnamentDataCenter.GetShiPingsNotEquipExceptKey(defaultOpenOrnament.OrnamentBagInfo.key);
        if (ornamentsPieceList != null)
        {
            ornamentListPanel.Open(defaultOpenOrnament, choosedOrnamentItemsData);
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Ornament_Strength_NoOrnamentsNotEquip"), true, "ffffff");
        }
    }

    private void OnDeleteOrnamentClicked(UIOrnamentStrengthItem item)
    {
        // Matches by bag key and removes only the first match.
        for(int i =0; i<choosedOrnamentItemsData.Count; i++)
        {
            if (item.ornamentData.OrnamentBagInfo.key == choosedOrnamentItemsData[i].OrnamentBagInfo.key)
            {
                totalMoney -= item.ornamentData.ornamentsTempVO.exp;
                choosedOrnamentItemsData.Remove(choosedOrnamentItemsData[i]);
                break;
            }
        }
        lblConsumeYinLiang.text = totalMoney.ToString();
        item.SetBaseData(null, this.gameObject);
        // SetStrengthOrnaments then refills the slots from the remaining list and recomputes
        // totalMoney from provideExp.
        SetStrengthOrnaments(choosedOrnamentItemsData);
    }

    public void OnAutoAddClicked()
    {

        // Auto fill takes up to five candidates from the sorted list, equipType 7 first, then
        // other types with grade below 3; the five is fixed and does not depend on the slot count.
        if (defaultOpenOrnament == null || defaultOpenOrnament.OrnamentBagInfo == null) return;
        if (defaultOpenOrnament.OrnamentBagInfo.lv >= maxStrengthLev)
        {
            MUtils.ShowNoticeWithoutCancel(StormLocalization.Get("OrnamentEnhanceReachMax"));
            return;
        }

        var ornamentsPieceList = OrnamentDataCenter.GetSPLessQualityNotEquipExceptKey(2, defaultOpenOrnament.OrnamentBagInfo.key);
        if (ornamentsPieceList != null && ornamentsPieceList.Count > 0)
        {
            // Slots and preview are emptied before the new selection is applied.
            SetInitStrengthOrnaments();
            ornamentsPieceList.Sort(OrnamentDataInfo.EnhanceChooseMaterialSortFunc);

            var orderOrnamentsPieceList = new List<OrnamentDataInfo>();
            for (int i = 0; i < ornamentsPieceList.Count; i++)
            {
                if (ornamentsPieceList[i].ornamentsTempVO.equipType == 7)
                {
                    if (orderOrnamentsPieceList.Count < 5)
                    {
                        orderOrnamentsPieceList.Add(ornamentsPieceList[i]);
                    }
                }
            }

            if (orderOrnamentsPieceList.Count < 5)
            {
                for (int i = 0; i < ornamentsPieceList.Count; i++)
                {
                    if (ornamentsPieceList[i].ornamentsTempVO.equipType != 7
                        && ornamentsPieceList[i].ornamentsTempVO.grade<3)
                    {
                        if (orderOrnamentsPieceList.Count < 5)
                        {
                            orderOrnamentsPieceList.Add(ornamentsPieceList[i]);
                        }
                    }
                }
            }

            choosedOrnamentItemsData.Clear();
            // The new list becomes choosedOrnamentItemsData inside SetStrengthOrnaments.
            SetStrengthOrnaments(orderOrnamentsPieceList);
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Ornament_Strength_NoOrnaments"), true, "ffffff");
        }
    }

    public void OnQiangHuaClicked()
    {
        if (defaultOpenOrnament == null || defaultOpenOrnament.OrnamentBagInfo == null) return;
        if (defaultOpenOrnament.OrnamentBagInfo.lv >= maxStrengthLev)
        {
            MUtils.ShowNoticeWithoutCancel(StormLocalization.Get("OrnamentEnhanceReachMax"));
            return;
        }

        // Keys are read from the filled slots rather than from choosedOrnamentItemsData, so only
        // the materials actually shown are sent.
        materials = new List<long>();
        foreach (UIOrnamentStrengthItem item in useItems)
        {
            if (item.ornamentData != null && item.ornamentData.OrnamentBagInfo != null)
            {
                materials.Add(item.ornamentData.OrnamentBagInfo.key);
            }
        }

        if (materials.Count == 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Ornament_Strength_NoMaterials"), true, "ffffff");
            return;
        }

        // When the cost is above the role's gold, the gold source panel opens and nothing is sent.
        if (totalMoney > RoleDataCenter.roleInfoData.roleResBean.gold)
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, EItemType.Gold);
        }
        else
        {
            PlayStrengthItemEffect();

            // Input is blocked until SendStrengthMsgToServer lifts the block when the delay ends.
            ForceInputPanel.ShowForceInputPanel(true);
            // Invoke finds these methods by their string names, so renaming either method stops it
            // from being called without any compile error.
            Invoke("SendStrengthMsgToServer", DelaySendMsgToServerTime);
            Invoke("PlayItemStrengthEffect", DelayAniPlayTime);
        }
    }

    public void PlayStrengthItemEffect()
    {
        if (useItems == null)
        {
            return ;
        }
        for (int i = 0; i < useItems.Count; i++)
        {
            useItems[i].PlayItemStrengthEffect();
        }
    }

    void SendStrengthMsgToServer()
    {
        // Lifts the input block and sends the target key with the material keys captured at click
        // time.
        ForceInputPanel.ShowForceInputPanel(false);
        OrnamentCGMessage.CG_Streng_Ornaments(defaultOpenOrnament.OrnamentBagInfo.key, materials, true);
    }

    void PlayItemStrengthEffect()
    {
        if (strengthEffect != null)
        {
            strengthEffect.Play();
        }
    }

    public void StrengthSuccess()
    {
        UIPopTipsManager.PopText(StormLocalization.Get("Ornament_Strength_Success"), true, "ffffff");
        // Only the selection and preview are reset here; the target's labels are not refreshed by
        // this method, and a sound is played by its numeric id.
        SetInitStrengthOrnaments();
        AudioMgr.PlaySound(200007);
    }
}
