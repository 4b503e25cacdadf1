/*
 * Drives the strengthen view for one artifact. OnOpen stores the artifact, fills the labels
 * through SetArtifactData and subscribes to bag-item and player-info pushes; OnClose hides the
 * view and unsubscribes. The level-up block (lucky bar, costs, next-level stats) and the grade-up
 * block are shown by the artifact's isUpLevel and isUpGrade flags. Before sending a strengthen
 * request, the button handlers check the lucky item count or the diamond cost, and on a shortfall
 * they open the material source panel instead. It reads the parent panel's static instance for the
 * shared attribute animation and to switch to the advance view.
 */
using UnityEngine;
using FengBao_DynamicData;
using FengBao_StaticData;
/// <summary>
/// 神器强化模块面板
/// </summary>
public class UIArtifactStrongPanel : MonoBehaviour  {

    public GameObject objUpGradePanel;      //升阶UI面板
    public GameObject objUpLevelPanel;      //升级UI面板

    public UILabel lblArtifactReachTopLev;  //已满级
    public UILabel lblUpLevNotice;
    public UILabel lblEquipHeroDes;
    public UILabel lblArtifactName;

    //升阶时上一阶和下一阶的神器名字
    public UILabel artifactNameCur;
    public UILabel artifactNameNext;

    public UITexture artifactModelPic;      //神器模型界面

    public UISlider slideLuckyValue;        //当前幸运值的进度
    public UILabel lblLuckyValue;           //幸运值

    public UILabel lblOwnLuckyItemNum;      //拥有的幸运道具数量
    public UILabel lblCostLuckyItemNum;     //每次强化需要的幸运道具数量

    public UIImageCtrl imgOwnLuckyItem;     //拥有的幸运道具图标
    public UIImageCtrl imgCostLuckyItem;    //消耗的幸运道具图标

    public UILabel lblAutoLevelUpCostDiamond;       //自动强化所需要的钻石数量

    public UIButton btnOneKeyLevelUp;       //一键强化按钮
    public UIButton btnStrength;

    public GameObject previewNextBtn;

    //神器当前等级的属性
    public UILabel markName1;
    public UILabel markNameNum1;
    public UILabel markName2;
    public UILabel markNameNum2;
    public UILabel markName3;
    public UILabel markNameNum3;
    public UILabel markName4;
    public UILabel markNameNum4;

    //神器下个等级的属性
    public UILabel markNameNext1;
    public UILabel markNameNextNum1;
    public UILabel markNameNext2;
    public UILabel markNameNextNum2;
    public UILabel markNameNext3;
    public UILabel markNameNextNum3;
    public UILabel markNameNext4;
    public UILabel markNameNextNum4;

    public UILabel lblAttributeAdd;    //强化后神器属性变化提示

    public MoveToTargetAnimation attributeChangeAnima;        //属性变化的动画脚本

    private ArtifactDataInfo defaultOpenArtifact;   //默认打开的神器

    /// <summary>
    /// Reset to 0 on each open and set only by SetOwnLuckyItemNum. Until that runs, the strengthen
    /// buttons treat the player as owning no lucky items.
    /// </summary>
    private int ownLuckyItemNum;                    //拥有的幸运道具数量

    /// <summary>
    /// 界面打开时调用
    /// </summary>
    /// <param name="obj"></param>
    public void OnOpen(ArtifactDataInfo obj) {
        gameObject.SetActive(true);
        ownLuckyItemNum = 0;

        defaultOpenArtifact = obj;
        SetArtifactData(defaultOpenArtifact);
        // The per-use lucky item cost comes from the constant table and is the same threshold the
        // strengthen buttons check.
        lblCostLuckyItemNum.text = StaticDataCenter.GetConstVO().artifactenhanceitemcost.ToString();
        RequestDataFromDataCenter(true);
    }

    /// <summary>
    /// 界面关闭时调用
    /// </summary>
    public void OnClose() {
        gameObject.SetActive(false);

        RequestDataFromDataCenter(false);
    }

    /// <summary>
    /// 向数据中心请求数据
    /// </summary>
    /// <param name="active"></param>
    private void RequestDataFromDataCenter(bool active) {
        if (active) {
            DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, SetOwnLuckyItemNum, true);
            DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, SetOneKeyLevUpButtonState, true);
        } else {
            DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, SetOwnLuckyItemNum);
            DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, SetOneKeyLevUpButtonState);
        }
    }

    public void SetOneKeyLevUpButtonState(params object[] objs) {
        // Pushes can arrive while the view is hidden; they are dropped then, and OnOpen redraws
        // when the view is shown again.
        if (!gameObject.activeInHierarchy) {
            return;
        }
        // The one-key button needs a VIP level at or above the constant threshold and an artifact
        // that has not reached top level.
        btnOneKeyLevelUp.gameObject.SetActive(RoleDataCenter.roleInfoData.roleInfoBean.vipLv >= StaticDataCenter.GetConstVO().artifactfastenhancereturn && !defaultOpenArtifact.isReachTop);
    }


    /// <summary>
    /// 设置拥有的幸运道具数量
    /// </summary>
    /// <param name="objs"></param>
    public void SetOwnLuckyItemNum(params object[] objs) {
        if (!gameObject.activeInHierarchy) {
            return;
        }
        // The owned count is read from the bag by the constant lucky item id, and both icons use
        // that item's picture.
        ownLuckyItemNum = BagDataCenter.GetItemNumByID(StaticDataCenter.GetConstVO().artifactenhanceitemid);
        lblOwnLuckyItemNum.text = ownLuckyItemNum.ToString();

        ItemTemplateVO vo = ItemTemplateVODataCenter.GetTemplateVO(StaticDataCenter.GetConstVO().artifactenhanceitemid);
        if (vo != null) {
            imgCostLuckyItem.SetImage(vo.piture);
            imgOwnLuckyItem.SetImage(vo.piture);
        }
    }

    #region//设置神器显示的相关数据

    /// <summary>
    /// 设置神器数据
    /// </summary>
    /// <param name="artifactDataInfo">神器数据</param>
    public void SetArtifactData(ArtifactDataInfo artifactDataInfo) {
        DisplayModelManager.ShowBackground(7);
        //选中后显示模型和对应的深度
        DisplayModelManager.ShowModel(defaultOpenArtifact.GetModelID());

        // While the parent's attribute animation plays, its delta labels and the current stat
        // numbers below are left untouched.
        if (!UIArtifactStrongAndAdvancePanel.instance.attributeChangeAnima.IsPlaying()) {
            UIArtifactStrongAndAdvancePanel.instance.attributeChangeAnima.HideDeltaLabels();
        }

        //神器当前装备的人物
        HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(artifactDataInfo.artifactBagInfo.heroKey);
        if (heroData != null) {
            lblEquipHeroDes.text = string.Format("{0}{1}[-] {2}", MUtils.GetHeroQualityColor(heroData.heroTmpl.grade), StormLocalization.Get(heroData.heroTmpl.nameType), StormLocalization.Get("Artifact_AlreadyEquip"));
        } else {
            HeroTemplateVO heroTempVo = HeroTemplateVODataCenter.GetTemplateVO(artifactDataInfo.artifactTempVO.ownHero);
            if (heroTempVo != null) {
                lblEquipHeroDes.text = string.Format("{0}{1}[-] {2}", MUtils.GetHeroQualityColor(heroTempVo.grade), StormLocalization.Get(heroTempVo.nameType), StormLocalization.Get("Artifact_OwnHero"));
            } else {
                lblEquipHeroDes.text = string.Empty;
            }
        }
        //神器名称
        lblArtifactName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(artifactDataInfo.artifactBagInfo.artifactGrade), StormLocalization.Get(artifactDataInfo.artifactTempVO.artifactName));

        // The level-up and grade-up blocks follow their own flags independently, so both or
        // neither can be shown.
        objUpLevelPanel.SetActive(artifactDataInfo.isUpLevel);
        objUpGradePanel.SetActive(artifactDataInfo.isUpGrade);

        btnOneKeyLevelUp.gameObject.SetActive(artifactDataInfo.isUpLevel && !(RoleDataCenter.roleInfoData.roleInfoBean.vipLv < StaticDataCenter.GetConstVO().artifactfastenhancereturn));
        lblArtifactReachTopLev.gameObject.SetActive(artifactDataInfo.isReachTop);
        if (artifactDataInfo.isUpLevel) {
            // The bar fill is current luck over the level's luck target, so 30 of 120 gives 0.25.
            slideLuckyValue.value = (float)artifactDataInfo.artifactBagInfo.artifactLuck / (float)artifactDataInfo.artifactLevelTempVO.luckyValue;
            slideLuckyValue.foregroundWidget.color = artifactDataInfo.GetPropertyColor();
            lblLuckyValue.text = string.Format("{0}/{1}", artifactDataInfo.artifactBagInfo.artifactLuck, artifactDataInfo.artifactLevelTempVO.luckyValue);
            // The auto cost is the per-point diamond price times the luck still missing. At 5 per
            // point with a target of 120 and luck of 30 that is 5 * 90 = 450, and
            // onAutoUpGradeClick checks the same product against the player's diamonds.
            lblAutoLevelUpCostDiamond.text = (artifactDataInfo.artifactLevelTempVO.straightUpCost * (artifactDataInfo.artifactLevelTempVO.luckyValue - artifactDataInfo.artifactBagInfo.artifactLuck)).ToString();
            lblUpLevNotice.text = string.Format(StormLocalization.Get("Artifact_LevUp_Probility"), artifactDataInfo.GetUpLevProbility());
        } 


        artifactNameCur.text = MUtils.GetHeroQualityColor(artifactDataInfo.artifactBagInfo.artifactGrade) + StormLocalization.Get(artifactDataInfo.artifactTempVO.artifactName.ToString()) + "[-]Lv."
            + artifactDataInfo.artifactBagInfo.lv;
        // The preview button shows only when a grade template exists for the next grade.
        previewNextBtn.SetActive(StaticDataCenter.GetArtifactGradeTemplateVO((artifactDataInfo.artifactBagInfo.artifactGrade) + 1)!=null);

        // Stats are kept in the fixed order attack, hp, armor, magic resistance, and tragetName
        // lists its localization keys in that same order.
        int[] attributesCur = new int[4] { artifactDataInfo.artifactLevelTempVO.attack, artifactDataInfo.artifactLevelTempVO.hp, artifactDataInfo.artifactLevelTempVO.armor, artifactDataInfo.artifactLevelTempVO.magicResistance };
        // This stays all zeros when no next template is found, so no next-stat text is written.
        int[] attributesNext = new int[4];
        ArtifactLevelTemplateVO nextArtiLevTem = null;

        int nextArtiGrade = artifactDataInfo.artifactBagInfo.artifactGrade;          //神器的下个阶别
        int nextArtiLev = artifactDataInfo.artifactBagInfo.lv + 1;               //神器的下个等级

        // When levelling, the next template is level + 1 in the same grade. When advancing, it is
        // level 1 of the next grade, so grade 2 looks up 301. With neither flag it stays null and
        // the next name is cleared.
        if (artifactDataInfo.isUpLevel) {
            nextArtiLevTem = ArtifactLevelTemplateVODataCenter.GetTemplateVO(artifactDataInfo.artifactBagInfo.artifactGrade * 100 + (artifactDataInfo.artifactBagInfo.lv + 1));
        } else if (artifactDataInfo.isUpGrade) {
            nextArtiLevTem = ArtifactLevelTemplateVODataCenter.GetTemplateVO((artifactDataInfo.artifactBagInfo.artifactGrade + 1) * 100 + 1);  //神器进阶时显示下一阶1级的属性
            nextArtiGrade++;
            nextArtiLev = 1;
        }
        if (nextArtiLevTem != null) {
            artifactNameNext.text = MUtils.GetHeroQualityColor(nextArtiGrade) + StormLocalization.Get(artifactDataInfo.artifactTempVO.artifactName.ToString()) + "[-]Lv." + nextArtiLev.ToString();
            attributesNext = new int[4] { nextArtiLevTem.attack, nextArtiLevTem.hp, nextArtiLevTem.armor, nextArtiLevTem.magicResistance };
        } else {
            artifactNameNext.text = string.Empty;
        }

        string[] tragetName=new string[4] {"EquipRefineType1", "EquipRefineType3", "EquipRefineType2", "EquipRefineType10" };

        // The name and next-value slots are cleared first so no stat from a previously shown
        // artifact stays behind.
        markName1.text = string.Empty;
        markNameNext1.text = string.Empty;
        markNameNextNum1.text = string.Empty;

        markName2.text = string.Empty;
        markNameNext2.text = string.Empty;
        markNameNextNum2.text = string.Empty;

        markName3.text = string.Empty;
        markNameNext3.text = string.Empty;
        markNameNextNum3.text = string.Empty;

        markName4.text = string.Empty;
        markNameNext4.text = string.Empty;
        markNameNextNum4.text = string.Empty;


        // Non-zero stats are packed into the first slot whose name is still empty, so zero stats
        // leave no gaps. With attack 0, slots 1 to 3 get hp, armor and magic resistance, and slot
        // 4 stays blank. A next value is followed by its gain in green, so current 100 with next
        // 120 adds "+ 20".
        for (int i = 0; i < attributesCur.Length; i++) {
            if (attributesCur[i] != 0) {
                if (markName1.text == string.Empty) {
                    markName1.text = StormLocalization.Get(tragetName[i]) + ":";
                    if (!UIArtifactStrongAndAdvancePanel.instance.attributeChangeAnima.IsPlaying()) {
                        markNameNum1.text = MUtils.FormatNumber(attributesCur[i]);
                    }

                    if (attributesNext[i] != 0) {
                        markNameNext1.text = StormLocalization.Get(tragetName[i]) + ":";
                        markNameNextNum1.text = MUtils.FormatNumber(attributesNext[i]) + string.Format(" [5eff19]+ {0}[-]", attributesNext[i] - attributesCur[i]);
                    }
                } else if (markName2.text == string.Empty) {
                    markName2.text = StormLocalization.Get(tragetName[i]) + ":";
                    if (!UIArtifactStrongAndAdvancePanel.instance.attributeChangeAnima.IsPlaying()) {
                        markNameNum2.text = MUtils.FormatNumber(attributesCur[i]);
                    }

                    if (attributesNext[i] != 0) {
                        markNameNext2.text = StormLocalization.Get(tragetName[i]) + ":";
                        markNameNextNum2.text = MUtils.FormatNumber(attributesNext[i]) + string.Format(" [5eff19]+ {0}[-]", attributesNext[i] - attributesCur[i]);
                    }
                } else if (markName3.text == string.Empty) {
                    markName3.text = StormLocalization.Get(tragetName[i]) + ":";
                    if (!UIArtifactStrongAndAdvancePanel.instance.attributeChangeAnima.IsPlaying()) {
                        markNameNum3.text = MUtils.FormatNumber(attributesCur[i]);
                    }

                    if (attributesNext[i] != 0) {
                        markNameNext3.text = StormLocalization.Get(tragetName[i]) + ":";
                        markNameNextNum3.text = MUtils.FormatNumber(attributesNext[i]) + string.Format(" [5eff19]+ {0}[-]", attributesNext[i] - attributesCur[i]);
                    }
                } else if (markName4.text == string.Empty) {
                    markName4.text = StormLocalization.Get(tragetName[i]) + ":";
                    if (!UIArtifactStrongAndAdvancePanel.instance.attributeChangeAnima.IsPlaying()) {
                        markNameNum4.text = MUtils.FormatNumber(attributesCur[i]);
                    }

                    if (attributesNext[i] != 0) {
                        markNameNext4.text = StormLocalization.Get(tragetName[i]) + ":";
                        markNameNextNum4.text = MUtils.FormatNumber(attributesNext[i]) + string.Format(" [5eff19]+ {0}[-]", attributesNext[i] - attributesCur[i]);
                    }
                }
            }
        }

    }

    #endregion


    /// <summary>
    /// 神器强化时触发变化的动画
    /// </summary>
    public void OnArtifactStrengthAttValueUp(ArtifactData oldData, ArtifactData newData) {
        // Acts only for the shown artifact. The label shows the luck gained, so luck going from 40
        // to 55 shows +15.
        if (oldData.artifactKey != defaultOpenArtifact.artifactBagInfo.artifactKey) {
            return;
        }
        lblAttributeAdd.text = "+" + (newData.artifactLuck - oldData.artifactLuck).ToString();
        attributeChangeAnima.Play();
    }

    #region//响应界面按钮的事件

    /// <summary>
    /// 点击单次强化按钮
    /// </summary>
    public bool onEnhanceClick() {
        // Returns false and opens the source panel for the lucky item when the owned count is
        // below the per-use cost; otherwise it sends a single strengthen request and returns true.
        if (ownLuckyItemNum < StaticDataCenter.GetConstVO().artifactenhanceitemcost) {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", StaticDataCenter.GetConstVO().artifactenhanceitemid, EItemType.NormalItem);
            return false;
        } else {
            ArtifactCGMessage.CG_Streng_Artifact(defaultOpenArtifact.artifactBagInfo.artifactKey);
            return true;
        }
    }

    /// <summary>
    /// 点击一键强化
    /// </summary>
    public void onOneKeyEnhanceClick() {
        // Same lucky item check as single strengthen, but a pass sends the automatic strengthen
        // request.
        if (ownLuckyItemNum < StaticDataCenter.GetConstVO().artifactenhanceitemcost) {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", StaticDataCenter.GetConstVO().artifactenhanceitemid, EItemType.NormalItem);
            return;
        } else {
            ArtifactCGMessage.CG_Automatic_Streng_Artifact(defaultOpenArtifact.artifactBagInfo.artifactKey);
        }
    }


    /// <summary>
    /// 点击自动强化按钮
    /// </summary>
    public void onAutoUpGradeClick() {
        // Compares the same diamond product shown in the auto cost label with the player's
        // diamonds. A shortfall opens the source panel for diamonds.
        if (defaultOpenArtifact.artifactLevelTempVO.straightUpCost * (defaultOpenArtifact.artifactLevelTempVO.luckyValue - defaultOpenArtifact.artifactBagInfo.artifactLuck) > RoleDataCenter.roleInfoData.roleResBean.diamond) {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, EItemType.Diamond);
            return;
        } else {
            ArtifactCGMessage.CG_Quick_Streng_Artifact(defaultOpenArtifact.artifactBagInfo.artifactKey);
        }
    }

    /// <summary>
    /// 点击升阶到下一阶按钮
    /// </summary>
    public void onUpGradeToNextGradeClick() {
        //神器进阶界面打开状态改变
        UIArtifactStrongAndAdvancePanel.instance.advancePanel.OnOpen(defaultOpenArtifact);
        // Closing this view also removes its bag and player-info callbacks until OnOpen runs
        // again.
        UIArtifactStrongAndAdvancePanel.instance.strongerPanel.OnClose();
    }

    public void OnClickPreviewNextArtifactButton() {
        if (defaultOpenArtifact != null) {
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactPreviewNextArtifactPanel", defaultOpenArtifact, 1);
        }
    }
    #endregion
}
