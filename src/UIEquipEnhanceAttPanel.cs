/*
 * Shows the strengthening view of one equip: its refine and enhance levels, the gold cost of the
 * next level, up to two attributes at the current and next level, and a VIP crit hint. OnOpen
 * picks the equip and subscribes UpdateGridUI to slot, refine and player data; UpdateGridUI
 * reloads the bag list, finds the shown equip's index and redraws through SetEquipmentData.
 * OnClose removes those callbacks. The strengthen buttons check the level cap and gold against the
 * cached consume value, then send server messages. Result handlers animate the change, spawn a
 * floating tip and replay the effect.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEquipEnhanceAttPanel : MonoBehaviour
{
    /// <summary>
    /// Target that each spawned success tip moves toward.
    /// </summary>
    public Transform tipsEndPoint;

    public UIIconCtrl equipIcon;
    public UILabel lblStarLev;
    public UILabel lblEnhanceLev;
    public UILabel lblEquipAndHeroName;
    public UILabel lblconsume;
    public UILabel lblbasicLevel;
    public UILabel lblgrowLevel;
    public UIButton btnQiangHua;
    public UIButton btnQiangHua5Times;
    /// <summary>
    /// Normal and gray label objects that UpdateEnhanceButtonState swaps, depending on whether the
    /// one-key strengthen function is open.
    /// </summary>
    public GameObject btnLblQiangHua5TimesNormal;
    public GameObject btnLblQiangHua5TimesGray;
    public UILabel lblOpenTips;
    /// <summary>
    /// 如果高VIP可以获得更多的强化暴击机会,则显示这个UI.不然为空
    /// </summary>
    public UILabel higherVIPMoreRpLabel;

    public UILabel property1;
    public UILabel property1num;
    public UILabel addition1num;
    public UILabel property2;
    public UILabel property2num;
    public UILabel addition2num;

    public GameObject prefabSuccessTips;//提示强化成功的预制

    public UIButton btnPreEquip;//切换装备
    public UIButton btnNextEquip;

    /// <summary>
    /// Shown only while Main.myIcon equals 1, as set in SetEquipmentData.
    /// </summary>
    public GameObject goBtnPutOnTop; //一键拉到顶按钮


    public EquipEnhanceAttributeChangingAnimation attributeChangeAnima;

    [HideInInspector]
    public UIParticleEffect strengthEffect;
 

    /// <summary>
    /// Equip currently drawn. It is set only when SetEquipmentData receives a non-null item, and
    /// the button handlers and OnEquimentChanged read it.
    /// </summary>
    private EquipDataInfo equipDataInfo;


    /// <summary>
    /// Twice the role level, which is the highest enhance level the panel allows. It is recomputed
    /// on every redraw.
    /// </summary>
    private int equipMaxLev;
    /// <summary>
    /// Gold cost of the shown equip's next level, cached by SetEquipmentData. Every strengthen
    /// button compares the role's gold against it.
    /// </summary>
    private int consume;

    /// <summary>
    /// Equip the panel should show. It is kept across data refreshes so UpdateGridUI can find it
    /// again in a freshly fetched bag list.
    /// </summary>
    private EquipDataInfo defaultOpenEquip;

    private List<EquipDataInfo> dataInfoList;
    /// <summary>
    /// Index of defaultOpenEquip in dataInfoList, or -1 when it is not in the list. It drives the
    /// previous and next buttons.
    /// </summary>
    private int curEquipIndex = -1;



    void Start()
    {
        //强化特效
        if (strengthEffect == null)
        {
            // The true argument includes inactive children, so an effect that starts hidden is
            // still found.
            UIParticleEffect [] ps = this.GetComponentsInChildren<UIParticleEffect>(true);
            if (ps != null && ps.Length > 0)
            {
                strengthEffect = ps[0];
            }
        }
    }

    public void OnOpen(EquipDataInfo equip)
    {
        // When no equip is given, the first bag equip is shown, so the bag must hold at least one.
        if (equip == null)
        {
            equip = BagDataCenter.GetEquipsInBag()[0];
        }
        defaultOpenEquip = equip;

        gameObject.SetActive(true);

        SetEquipmentData(defaultOpenEquip);

        // These callbacks stay registered until OnClose removes them, so open and close must stay
        // paired.
        RequestDataFromDataCenter(true);
    }

    public void OnClose()
    {
        defaultOpenEquip = null;
        gameObject.SetActive(false);

        RequestDataFromDataCenter(false);
    }

    //前一个装备
    public void OnPreEquipBtnClicked()
    {
        // Index 0 has no predecessor, so the click is ignored there.
        if (curEquipIndex > 0)
        {
            curEquipIndex--;
            defaultOpenEquip = dataInfoList[curEquipIndex];
            UpdateChangeEquipButtonState();
            SetEquipmentData(defaultOpenEquip);
        }
    }

    //后一个装备
    public void OnNextEquipBtnClicked()
    {
        // Relies on dataInfoList having been loaded by UpdateGridUI.
        if (curEquipIndex < dataInfoList.Count - 1)
        {
            curEquipIndex++;
            defaultOpenEquip = dataInfoList[curEquipIndex];
            UpdateChangeEquipButtonState();
            SetEquipmentData(defaultOpenEquip);
        }
    }

    private void UpdateChangeEquipButtonState()
    {
        // Example: with 3 equips, index 0 shows only the next button and index 2 shows only the
        // previous one. At -1 (equip not found), previous is hidden and next moves to index 0.
        btnPreEquip.gameObject.SetActive(curEquipIndex > 0);
        btnNextEquip.gameObject.SetActive(curEquipIndex < dataInfoList.Count - 1);
    }

    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            DynamicDataCenter.RequestData(EmDataType.EQUIP_IN_SLOT, UpdateGridUI, true);
            DynamicDataCenter.RequestData(EmDataType.EQUIP_REFINE_DATA, UpdateGridUI, true);
            DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, UpdateGridUI, true);
            // Function-open data only refreshes the five-times button, not the rest of the view.
            DynamicDataCenter.RequestData(EmDataType.NEW_FUNCTION_OPEN, UpdateEnhanceButtonState, true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_IN_SLOT, UpdateGridUI);
            DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_REFINE_DATA, UpdateGridUI);
            DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, UpdateGridUI);
            DynamicDataCenter.RemoveCallBack(EmDataType.NEW_FUNCTION_OPEN, UpdateEnhanceButtonState);
        }
    }

    private void UpdateEnhanceButtonState(params object[] objs)
    {
        bool isFunctionOpened = RoleDataCenter.IsFunctionOpened((int)eOpenFunctionID.Equip_One_Key_Strengthen);
        btnQiangHua5Times.isEnabled = isFunctionOpened;
        btnLblQiangHua5TimesNormal.SetActive(isFunctionOpened);
        btnLblQiangHua5TimesGray.SetActive(!isFunctionOpened);
        // While the function is locked, the tip shows the template's localized click text.
        lblOpenTips.gameObject.SetActive(isFunctionOpened == false);
        if (isFunctionOpened == false)
        {
            NewFunctionTemplateVO template = NewFunctionTemplateVODataCenter.GetTemplateVO((int)eOpenFunctionID.Equip_One_Key_Strengthen);
            lblOpenTips.text = StormLocalization.Get(template.clickTips);
        }
    }

    private void UpdateGridUI(params object[] objs)
    {
        // The list is fetched again because any of the subscribed data types may have changed the
        // bag.
        dataInfoList = BagDataCenter.GetEquipsInBag();
        
        // IndexOf returns -1 when the stored equip is not found in the new list.
        curEquipIndex = dataInfoList.IndexOf(defaultOpenEquip);
        UpdateChangeEquipButtonState();

        SetEquipmentData(defaultOpenEquip);
    }

    public void SetEquipmentData(EquipDataInfo data)
    {
        // Both attribute rows are cleared first. A null equip, or an equip with a single non-zero
        // attribute, therefore leaves the unused row blank.
        property1.text = string.Empty;
        property1num.text = string.Empty;
        addition1num.text = string.Empty;
        property2.text = string.Empty;
        property2num.text = string.Empty;
        addition2num.text = string.Empty;

        if (data == null)
        {
            return ;
        }

        equipDataInfo = data;

        EquipTemplateVO vo = data.equipTemplateVO;

        //装备界面数据
        EquipBagInfo equipBagData = data.equipBagInfo;

        //精炼次数
        lblStarLev.text = BagDataCenter.GetEquipRefineLev(equipBagData.key).ToString();
        if (vo != null)
        {
            // The visibility of the pull-to-top button follows Main.myIcon being 1.
            goBtnPutOnTop.SetActive(Main.myIcon == 1);
            //图标
            equipIcon.SetEquipWithOutName(data);

            // Delta labels are hidden only when no change animation is running, so a redraw during
            // an animation keeps its deltas on screen.
            if (!attributeChangeAnima.IsPlaying())
            {
                attributeChangeAnima.HideDeltaLabels();
            }
            lblEnhanceLev.text = string.Format("Lv.{0}", equipBagData.lv);

            HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(equipBagData.heroKey);
            if (heroData != null)
            {
                // The equip name is wrapped in the colour for its grade and closed with [-]. When
                // a hero wears the equip, that hero's name follows in parentheses in the hero's
                // grade colour.
                lblEquipAndHeroName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(equipDataInfo.equipTemplateVO.grade), StormLocalization.Get(equipDataInfo.equipTemplateVO.nameID)) 
                    + string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(heroData.heroTmpl.grade), StormLocalization.Get(heroData.heroTmpl.nameType));
            }
            else
            {
                lblEquipAndHeroName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(equipDataInfo.equipTemplateVO.grade), StormLocalization.Get(equipDataInfo.equipTemplateVO.nameID));
            }

            // Example: role level 30 gives a cap of 60.
            equipMaxLev = RoleDataCenter.roleInfoData.roleInfoBean.lv * 2;

            //消耗的金币
            consume = GetConsume(equipBagData.lv + 1, vo.grade, vo.equipType);
            // The cost is looked up for lv + 1, the level the next strengthen reaches. A level
            // with no table row shows 0.
            lblconsume.text = consume.ToString();

            //装备当前等级 和 你领主等级两倍
            lblbasicLevel.text = equipBagData.lv.ToString() +" / "+ equipMaxLev.ToString();

            // Example: at lv 12 with a cap of 60 this line reads 13 / 60, while the basic line
            // reads 12 / 60.
            lblgrowLevel.text = (equipBagData.lv + 1).ToString() + " / " + equipMaxLev.ToString();


            // These three arrays are parallel. Index i gives the base value, the per-level gain
            // and the localization key for attack, magic resistance, armor and hp.
            int[] property = new int[] { vo.attack, vo.magicResistance, vo.armor, vo.hp };
            int[] propertyLevUp = new int[] { vo.attackUp, vo.magicResistanceUp, vo.armorUp, vo.hpUp };
            string[] propertyKey = new string[] { "EquipRefineType1", "EquipRefineType10", "EquipRefineType2", "EquipRefineType3" };//攻 法 护 生

            for (int i = 0; i < property.Length; i++)
            {
                // Only non-zero base attributes are shown, in array order. The first fills row 1
                // and every later one writes row 2, so with three or more the last one ends up in
                // row 2.
                if (property[i] != 0)
                {
                    if (string.IsNullOrEmpty(property1.text))
                    {
                        property1.text = StormLocalization.Get(propertyKey[i]) + ":";
                        // The value at level lv is base + gain * lv. Example: attack 100, attackUp
                        // 5 and lv 3 give 115 now and 120 next, followed by a coloured + 5.
                        property1num.text = MUtils.FormatNumber(property[i] + (propertyLevUp[i]) * equipBagData.lv);
                        addition1num.text = MUtils.FormatNumber(property[i] + (propertyLevUp[i]) * (equipBagData.lv + 1)) + string.Format(" [5eff19]+ {0}[-]", propertyLevUp[i]);
                    }
                    else
                    {
                        property2.text = StormLocalization.Get(propertyKey[i]) + ":";
                        property2num.text = MUtils.FormatNumber(property[i] + (propertyLevUp[i]) * equipBagData.lv);
                        addition2num.text = MUtils.FormatNumber(property[i] + (propertyLevUp[i]) * (equipBagData.lv + 1)) + string.Format(" [5eff19]+ {0}[-]", propertyLevUp[i]);
                    }
                }
            }
        }

        // Runs even for equips without a template.
        SetHigherVIPMoreRp();
    }

    public void StopAttributeChaningAnimation()
    {
        attributeChangeAnima.Stop();
    }

    public void OnEquimentChanged(EquipBagInfo oldData, EquipBagInfo newData)
    {
        // Ignores the change when nothing is shown, when the changed item is another equip, or
        // when its level did not move.
        if (equipDataInfo == null)
        {
            return;
        }

        if (oldData.key != equipDataInfo.equipBagInfo.key)
        {
            return;
        }

        int levelDetla = newData.lv - oldData.lv;
        if (levelDetla == 0)
        {
            return;
        }

        EquipTemplateVO vo = equipDataInfo.equipTemplateVO;
        EquipBagInfo equipBagData = equipDataInfo.equipBagInfo;
        int attDelta = 0;
        int attDelta2 = 0;
        int attValueBeforeChange = 0;
        int attValueAfterChange = 0;

        int [] property = new int[] { vo.attack, vo.magicResistance, vo.armor, vo.hp};
        int [] propertyLevUp = new int[] { vo.attackUp, vo.magicResistanceUp, vo.armorUp, vo.hpUp};

        // Here attributes are picked by a non-zero per-level gain. The first such attribute fills
        // attDelta and attValueBeforeChange, and a later one fills attDelta2 and
        // attValueAfterChange; both values are taken at the old level. Example: gains 5 and 20,
        // bases 100 and 400, lv 3 to 5 give attDelta 10 with value 115, and attDelta2 40 with
        // value 460.
        for (int i = 0; i < propertyLevUp.Length; ++i)
        {
            if (propertyLevUp[i] != 0)
            {
                if (attValueBeforeChange == 0)
                {
                    attDelta = propertyLevUp[i] * (newData.lv - oldData.lv);
                    attValueBeforeChange = property[i] + propertyLevUp[i] * oldData.lv;
                }
                else
                {
                    attDelta2 = propertyLevUp[i] * (newData.lv - oldData.lv);
                    attValueAfterChange = property[i] + propertyLevUp[i] * oldData.lv;
                }
            }
        }

        // UpdateGridUI is passed to Play as a callback. The single and auto strengthen handlers
        // unsubscribe it from slot updates before sending their request.
        attributeChangeAnima.Play(oldData.lv, attValueBeforeChange, attValueAfterChange, levelDetla, attDelta, attDelta2, UpdateGridUI);
    }

    private void SetHigherVIPMoreRp()
    {
        VipPrivilegeTemplateVO curVipPri = RoleDataCenter.GetVipPrivilegeTemplateVo();
        // Tries two hints in turn. If the current VIP has no strengthen crit, the label names the
        // first VIP entry in table order that has one. If crit exists but repeated crit does not,
        // it names the first entry with repeated crit. Otherwise, or when no entry qualifies, the
        // label is cleared.
        if (curVipPri.strengthenCrit == 0)
        {
            //如果当前VIP等级暴击概率加成是0，那么看下一些VIP等级是否大于0
            foreach (VipPrivilegeTemplateVO vo in VipPrivilegeTemplateVODataCenter.instance.array)
            {
                if (vo.strengthenCrit > 0)
                {
                    higherVIPMoreRpLabel.text = string.Format(StormLocalization.Get("EquipStrength_EnabelCritical"), vo.vipLv);
                    return;
                }
            }
        }
        else if (curVipPri.repeatedlyCrit == 0)
        {
            //坐骑强化暴击没有开启，看看别的VIP等级有没有开启
            foreach (VipPrivilegeTemplateVO vo in VipPrivilegeTemplateVODataCenter.instance.array)
            {
                if (vo.repeatedlyCrit > 0)
                {
                    higherVIPMoreRpLabel.text = string.Format(StormLocalization.Get("EquipStrength_EnabelMultipleCritical"), vo.vipLv);
                    return;
                }
            }            
        }
        //清空内容
        higherVIPMoreRpLabel.text = string.Empty;
    }

    //装备强化消耗
    public int GetConsume(int level, int quality, int equipType)
    {
        // Every row is scanned, and the equip type picks the columns. FABAO, HUFU and KAIJIA
        // compare armorGrade, TOUKUI hatGrade, WUQI weaponsGrade and XIEZI shoesGrade. The level
        // and money columns are 1 for FABAO, HUFU and WUQI, 2 for TOUKUI, 3 for KAIJIA and 4 for
        // XIEZI. The first matching row wins, and no match or an unlisted type returns 0.
        foreach (EquipMoneyTemplateVO vo in EquipMoneyTemplateVODataCenter.instance.array)
        {
           
            switch ((EmEquipPosition)equipType)
            {
                case EmEquipPosition.FABAO://宝物
                    if (vo.armorGrade == quality && vo.theLevel1 == level)
                    {
                        return vo.money1;
                    }
                    break;
                case EmEquipPosition.HUFU: //护符
                    if (vo.armorGrade == quality && vo.theLevel1 == level)
                    {
                        return vo.money1;
                    }
                    break;
                case EmEquipPosition.KAIJIA://铠甲
                    if (vo.armorGrade == quality && vo.theLevel3 == level)
                    {
                        return vo.money3;
                    }
                    break;
                case EmEquipPosition.TOUKUI://头盔
                    if (vo.hatGrade == quality && vo.theLevel2 == level)
                    {
                        return vo.money2;
                    }
                    break;
                case EmEquipPosition.WUQI://武器
                    if (vo.weaponsGrade == quality && vo.theLevel1 == level)
                    {
                        return vo.money1;
                    }
                    break;
                case EmEquipPosition.XIEZI://鞋子相同
                    if (vo.shoesGrade == quality && vo.theLevel4 == level)
                    {
                        return vo.money4;
                    }
                    break;
                    
            }
        }

        return 0;
    }



    public void OnBtnPutOnTop()
    {
        if (equipDataInfo != null)
        {
            //装备可以达到的级别
            int getEquipLev = RoleDataCenter.roleInfoData.roleInfoBean.lv * 2 - equipDataInfo.equipBagInfo.lv;
           
            // Levels left below the cap. Zero or less means the equip already sits at twice the
            // role level.
            if (getEquipLev < 1)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Equip_Already_Reach_Max"), true);
                return;
            }

            //强化的次数
            int times = getEquipLev / 7;
            // Sends one request per 7 levels left, clamped to 1..10. Example: role lv 30 and equip
            // lv 45 leave 15 levels, giving 2 requests. 5 levels left gives 0, raised to 1, and
            // 100 left gives 14, cut to 10.
            if (times > 10)
            {
                times = 10;
            }
            if (times < 1)
            {
                times = 1;
            }
            // Gold is compared with the cached cost of a single level before any request goes out.
            if (RoleDataCenter.roleInfoData.roleResBean.gold < consume)
            {
                UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, EItemType.Gold);
                return;
            }
            // Each request is a quick-strengthen message for the same key. Slot callbacks stay
            // attached here and equipmentChangedKey is not set.
            for (int i = 0; i < times; i++)
            {
                EquipCGMessage.CG_QuickStreng_Equip(equipDataInfo.equipBagInfo.key, true);
            }
            

        }


    }

    /// <summary>
    /// 强化按钮回调
    /// </summary>

    public void OnBtnQiangHuaClicked()
    {
        if (equipDataInfo != null)
        {
            //装备可以达到的级别
            int getEquipLev = RoleDataCenter.roleInfoData.roleInfoBean.lv * 2 - equipDataInfo.equipBagInfo.lv;
            // Same cap check as OnBtnPutOnTop.
            if (getEquipLev < 1)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Equip_Already_Reach_Max"), true);
                return;
            }

            if (RoleDataCenter.roleInfoData.roleResBean.gold < consume)
            {
                // When gold is short, the gold source panel opens instead of sending anything.
                UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, EItemType.Gold);
            }
            else
            {
                // Slot updates are detached first, so a slot update caused by this request does
                // not call UpdateGridUI directly.
                DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_IN_SLOT, UpdateGridUI);
                // Records which equip the request is for before the message is sent.
                BagDataCenter.equipmentChangedKey = equipDataInfo.equipBagInfo.key;
                EquipCGMessage.CG_Streng_Equip(equipDataInfo.equipBagInfo.key, true);
            }
        }
    }

    /// <summary>
    /// 自动强化按钮回调
    /// </summary>
    
    public void OnBtnZiDongQiangHuaClicked()
    {
        // While the function is locked, its unlock text is shown as a notice and nothing is sent.
        // This button has no level-cap check.
        if (!RoleDataCenter.IsFunctionOpened((int)eOpenFunctionID.Equip_One_Key_Strengthen))
        {
            NewFunctionTemplateVO template = NewFunctionTemplateVODataCenter.GetTemplateVO((int)eOpenFunctionID.Equip_One_Key_Strengthen);
            MUtils.ShowNotice(StormLocalization.Get(template.clickTips), null, null);
            return;
        }

        if (equipDataInfo != null)
        {
            if (RoleDataCenter.roleInfoData.roleResBean.gold < consume)
            {
                UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, EItemType.Gold);
            }
            else
            {
                DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_IN_SLOT, UpdateGridUI);
                BagDataCenter.equipmentChangedKey = equipDataInfo.equipBagInfo.key;
                EquipCGMessage.CG_QuickStreng_Equip(equipDataInfo.equipBagInfo.key, true);
            }
        }
    }

    public void OnStrengthenSucced(GC_Streng_Equip_Msg msg)
    {
        string str = string.Empty;
        // isCrit values 1, 2 and 3 select the no-crit, crit and multiple-crit text keys. Any other
        // value leaves the key empty.
        if (msg.isCrit == 1)
        {
            str = "EquipStrength_NotCrit" ;
        }
        else if (msg.isCrit == 2)
        {
            str = "EquipStrength_Crit";
        }
        else if (msg.isCrit == 3)
        {
            str = "EquipStrength_MultipleCrit";
        }

        // Each result spawns its own tip under this panel, and the tip destroys itself after five
        // seconds.
        GameObject go = Instantiate(prefabSuccessTips) as GameObject;
        go.transform.parent = transform;
        // Assigning a parent keeps the world scale, so the local scale is reset to 1.
        go.transform.localScale = new Vector3(1f, 1f, 1f);
        UIEquipEnhanceSuccessTips uit = go.GetComponent<UIEquipEnhanceSuccessTips>();
        uit.ShowTips(StormLocalization.Get(str), tipsEndPoint);

        if (strengthEffect != null)
        {
            // Turning the effect object off and on before Play restarts it, even while an earlier
            // burst is still running.
            strengthEffect.Stop();
            strengthEffect.gameObject.SetActive(false);
            strengthEffect.gameObject.SetActive(true);
            strengthEffect.Play();
        }
    }

    public void OnAutoStrengthenFinished(GC_QuickStreng_Equip_Msg msg)
    {
        // The localized format receives the levels gained and the crit count from the server
        // message.
        string str = string.Format(StormLocalization.Get("EquipStrength_AutoStrengthen"), msg.lvUp, msg.critCount);

        GameObject go = Instantiate(prefabSuccessTips) as GameObject;
        go.transform.parent = transform;
        go.transform.localScale = new Vector3(1f, 1f, 1f);
        UIEquipEnhanceSuccessTips uit = go.GetComponent<UIEquipEnhanceSuccessTips>();
        uit.ShowTips(str, tipsEndPoint);

        if (strengthEffect != null)
        {
            strengthEffect.Stop();
            strengthEffect.gameObject.SetActive(false);
            strengthEffect.gameObject.SetActive(true);
            strengthEffect.Play();
        }
    }
}
