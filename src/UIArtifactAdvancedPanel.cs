/*
 * Shows the advance view for one artifact: its current and next-grade names, quality frames,
 * models and stats with the gain for each stat, plus the two material costs with owned counts.
 * OnOpen stores the artifact, fills the view, then registers SetUpGradeConsumeInfo for item-slot
 * data so the counts refresh while the panel is open. OnClose deactivates the panel and
 * unregisters that callback. SetUpGradeConsumeInfo loads the grade template and caches owned
 * counts in fields that onUpGradeClick and the two material click handlers read, so it has to run
 * before any of them is used.
 */
using UnityEngine;

public class UIArtifactAdvancedPanel : MonoBehaviour {

    public UIParticleEffect advanceEffectLeft;
    public UIParticleEffect advanceEffectRight;

    public UILabel lblArtifactNameCur;
    public UILabel lblArtifactNameNext;
    public UITexture artifactTextureCur;
    public UITexture artifactTextureNext;
    public UISprite imgArtifactGradeCur;
    public UISprite imgArtifactGradeNext;

    public AwardCtrl upGradeConsumeMatIcon;
    public AwardCtrl upGradeConsumeSelfIcon;
    public UILabel lblupGradeConsumeMatNum;
    public UILabel lblupGradeConsumeSelfNum;

    public UIButton btnUpGrade;

    public UILabel markName1;
    public UILabel markNameNum1;
    public UILabel markName2;
    public UILabel markNameNum2;
    public UILabel markName3;
    public UILabel markNameNum3;
    public UILabel markName4;
    public UILabel markNameNum4;

    public UILabel markNameAddNum1;
    public UILabel markNameAddNum2;
    public UILabel markNameAddNum3;
    public UILabel markNameAddNum4;

    /// <summary>
    /// Artifact this panel was opened with; every display method, cost check and the advance
    /// request read it.
    /// </summary>
    private ArtifactDataInfo defaultOpenArtifact;

    /// <summary>
    /// Owned counts of the two materials, written by the last SetConsumeMaterial call and compared
    /// against the template by the click handlers.
    /// </summary>
    private long consumeMaterialOtherOwnCount;
    private long consumeMaterialSelfOwnCount;

    /// <summary>
    /// Cost template for the artifact's current grade; it stays null until SetUpGradeConsumeInfo
    /// has run while the panel is active.
    /// </summary>
    private ArtifactGradeTemplateVO upGradeTempData;

    public void OnOpen(ArtifactDataInfo obj)
    {
        // Activation has to come first: SetUpGradeConsumeInfo returns at once while the object is
        // inactive in the hierarchy, so calling it earlier would leave the cost view unfilled.
        gameObject.SetActive(true);
        defaultOpenArtifact = obj;
        SetArtifactData(defaultOpenArtifact);
        SetUpGradeConsumeInfo();
        if (advanceEffectLeft != null)
        {
            advanceEffectLeft.Play();
        }
        if (advanceEffectRight != null)
        {
            advanceEffectRight.Play();
        }
        RequestDataFromDataCenter(true);
        
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
        RequestDataFromDataCenter(false);
    }


    /// <summary>
    /// Adds or removes the same delegate, so the removal in OnClose matches the registration made
    /// in OnOpen.
    /// </summary>
    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, SetUpGradeConsumeInfo);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, SetUpGradeConsumeInfo);
        }
    }

    public void SetArtifactData(ArtifactDataInfo obj)
    {
        DisplayModelManager.ShowBackground(8);
        DisplayModelManager.ShowModel(defaultOpenArtifact.GetModelID());
        DisplayModelManager.ShowModelNextArtifact(defaultOpenArtifact.GetNextModelID());

        // The name is wrapped in the quality colour of the grade and closed with the "[-]" colour
        // tag. The next label uses grade + 1, so a grade-3 artifact shows its next name in the
        // grade-4 colour.
        lblArtifactNameCur.text = MUtils.GetHeroQualityColor(defaultOpenArtifact.artifactBagInfo.artifactGrade) + StormLocalization.Get(defaultOpenArtifact.artifactTempVO.artifactName) + "[-]";
        lblArtifactNameNext.text = MUtils.GetHeroQualityColor((defaultOpenArtifact.artifactBagInfo.artifactGrade + 1)) + StormLocalization.Get(defaultOpenArtifact.artifactTempVO.artifactName) + "[-]";

        imgArtifactGradeCur.spriteName = MUtils.GetHeroCardQualityFrame(defaultOpenArtifact.artifactBagInfo.artifactGrade);
        imgArtifactGradeNext.spriteName = MUtils.GetHeroCardQualityFrame(defaultOpenArtifact.artifactBagInfo.artifactGrade + 1);

        // Stats are in the fixed order attack, hp, armor, magic resistance; curNames below pairs
        // with this order by index.
        int[] curNumbers = new int[4] { defaultOpenArtifact.artifactLevelTempVO.attack, defaultOpenArtifact.artifactLevelTempVO.hp, defaultOpenArtifact.artifactLevelTempVO.armor, defaultOpenArtifact.artifactLevelTempVO.magicResistance };
        // Gains stay zero unless isUpGrade is set, so no "+n" labels appear otherwise.
        int[] numbersOffset = new int[4];
        if (defaultOpenArtifact.isUpGrade)
        {
            // The next level template id is (grade + 1) * 100 + 1, so grade 3 gives 401. Each gain
            // is that template's stat minus the current one.
            ArtifactLevelTemplateVO nextArtifactlevel = ArtifactLevelTemplateVODataCenter.GetTemplateVO((defaultOpenArtifact.artifactBagInfo.artifactGrade + 1) * 100 + 1, true);
            numbersOffset = new int[4] { nextArtifactlevel.attack - defaultOpenArtifact.artifactLevelTempVO.attack, nextArtifactlevel.hp - defaultOpenArtifact.artifactLevelTempVO.hp, nextArtifactlevel.armor - defaultOpenArtifact.artifactLevelTempVO.armor, nextArtifactlevel.magicResistance - defaultOpenArtifact.artifactLevelTempVO.magicResistance };
        }


        // Localization keys for the stat names, indexed like curNumbers: attack uses type 1, hp
        // type 3, armor type 2 and magic resistance type 10.
        string[] curNames = new string[4] { "EquipRefineType1", "EquipRefineType3", "EquipRefineType2", "EquipRefineType10" };

        // All twelve labels are cleared first because the loop below finds the next free row by
        // testing for an empty name.
        markName1.text = string.Empty;
        markNameNum1.text = string.Empty;
        markNameAddNum1.text = string.Empty;

        markName2.text = string.Empty;
        markNameNum2.text = string.Empty;
        markNameAddNum2.text = string.Empty;

        markName3.text = string.Empty;
        markNameNum3.text = string.Empty;
        markNameAddNum3.text = string.Empty;

        markName4.text = string.Empty;
        markNameNum4.text = string.Empty;
        markNameAddNum4.text = string.Empty;

        // Zero stats are skipped and the rest fill rows 1 to 4 in order, so the rows close up.
        // With attack 0, hp 50, armor 0 and magic resistance 20, hp goes in row 1, magic
        // resistance in row 2, and rows 3 and 4 stay blank.
        for (int i = 0; i < curNumbers.Length; i++)
        {
            if (curNumbers[i] != 0)
            {
                if (markName1.text == string.Empty)
                {
                    markName1.text = StormLocalization.Get(curNames[i]) + ":";
                    markNameNum1.text = curNumbers[i].ToString();
                    // The gain label is written only for a nonzero gain; hp going from 50 to 80
                    // shows "+30".
                    if (numbersOffset[i] != 0)
                    {
                        markNameAddNum1.text = "+" + numbersOffset[i].ToString();
                    }
                }
                else
                    if (markName2.text == string.Empty)
                    {
                        markName2.text = StormLocalization.Get(curNames[i]) + ":";
                        markNameNum2.text = curNumbers[i].ToString();
                        if (numbersOffset[i] != 0)
                        {
                            markNameAddNum2.text = "+" + numbersOffset[i].ToString();
                        }
                    }
                    else
                        if (markName3.text == string.Empty)
                        {
                            markName3.text = StormLocalization.Get(curNames[i]) + ":";
                            markNameNum3.text = curNumbers[i].ToString();
                            if (numbersOffset[i] != 0)
                            {
                                markNameAddNum3.text = "+" + numbersOffset[i].ToString();
                            }
                        }
                        else
                            if (markName4.text == string.Empty)
                            {
                                markName4.text = StormLocalization.Get(curNames[i]) + ":";
                                markNameNum4.text = curNumbers[i].ToString();
                                if (numbersOffset[i] != 0)
                                {
                                    markNameAddNum4.text = "+" + numbersOffset[i].ToString();
                                }
                            }
            }
        }
    }

    /// <summary>
    /// Runs both as the ITEM_IN_SLOT callback and as a direct call from OnOpen, and ignores its
    /// arguments. It does nothing while the panel is hidden.
    /// </summary>
    public void SetUpGradeConsumeInfo(params object[] objs)
    {
        if (!gameObject.activeInHierarchy)
            return;

        // Reloaded on every call and keyed by the artifact's current grade.
        upGradeTempData = StaticDataCenter.GetArtifactGradeTemplateVO(defaultOpenArtifact.artifactBagInfo.artifactGrade);

        SetConsumeMaterialOtherItemInfo();
        SetConsumeMaterialSelfItemInfo();
    }

    private void SetConsumeMaterialOtherItemInfo()
    {
        // Reset so that a hidden icon leaves the count at 0. With itmeNum below 1, the check in
        // onUpGradeClick then passes, since 0 > 0 is false.
        consumeMaterialOtherOwnCount = 0;
        if (upGradeTempData.itmeNum < 1)
        {
            upGradeConsumeMatIcon.gameObject.SetActive(false);
            return;
        }
        upGradeConsumeMatIcon.gameObject.SetActive(true);
        // The owned count depends on the item type. HeroExp, PlayerExp, Strength, Energy, Honor
        // and any type not listed keep 0, so any requirement for them shows as short.
        switch ((EItemType)upGradeTempData.itmeType)
        {
            case EItemType.Gold:
                consumeMaterialOtherOwnCount = RoleDataCenter.roleInfoData.roleResBean.gold;
                break;
            case EItemType.Diamond:
                consumeMaterialOtherOwnCount = RoleDataCenter.roleInfoData.roleResBean.diamond;
                break;
            case EItemType.HeroExp:
                break;
            case EItemType.PlayerExp:
                break;
            case EItemType.Strength:
                break;
            case EItemType.Energy:
                break;
            case EItemType.Honor:
                break;
            case EItemType.NormalItem:
                consumeMaterialOtherOwnCount = BagDataCenter.GetItemNumByID(upGradeTempData.itmeID);
                break;
            case EItemType.EquipmentAndDebris:
                consumeMaterialOtherOwnCount = BagDataCenter.GetEquipNumById(upGradeTempData.itmeID);
                break;
            case EItemType.HeroDebris:
                consumeMaterialOtherOwnCount = HeroDataCenter.GetHeroDebrisCountByID(upGradeTempData.itmeID);
                break;
            case EItemType.GoodieBag:
                consumeMaterialOtherOwnCount = BagDataCenter.GetItemNumByID(upGradeTempData.itmeID);
                break;
            case EItemType.ExpItem:
                consumeMaterialOtherOwnCount = BagDataCenter.GetItemNumByID(upGradeTempData.itmeID);
                break;
            case EItemType.ornaments:
                consumeMaterialOtherOwnCount = OrnamentDataCenter.GetJingLianCaiLiaoCountByID(upGradeTempData.itmeID);
                break;
            case EItemType.Artifact:
                consumeMaterialOtherOwnCount = ArtifactDataCenter.GetCanBeMaterialArtifactCountByID(upGradeTempData.itmeID);
                break;
        }
        upGradeConsumeMatIcon.SetData(upGradeTempData.itmeType, upGradeTempData.itmeID);
        upGradeConsumeMatIcon.IconCtrl.showTipsOnClick = true;

        // The owned count is green when it covers the requirement and red otherwise; 3 owned of 5
        // needed shows a red 3 over 5.
        if (upGradeTempData.itmeNum <= consumeMaterialOtherOwnCount)
        {
            lblupGradeConsumeMatNum.text = string.Format("{0}/{1}", "[00ff00]" + consumeMaterialOtherOwnCount + "[-]", upGradeTempData.itmeNum);
        }
        else
        {
            lblupGradeConsumeMatNum.text = string.Format("{0}/{1}", "[ff0000]" + consumeMaterialOtherOwnCount + "[-]", upGradeTempData.itmeNum);
        }
    }

    private void SetConsumeMaterialSelfItemInfo()
    {
        // The template's ornaments field is compared with copies of this same artifact ID. Below
        // 1, the icon is hidden and the count stays 0.
        consumeMaterialSelfOwnCount = 0;
        if (upGradeTempData.ornaments < 1)
        {
            upGradeConsumeSelfIcon.gameObject.SetActive(false);
            return;
        }
        upGradeConsumeSelfIcon.gameObject.SetActive(true);
        upGradeConsumeSelfIcon.SetData((int)EItemType.Artifact, defaultOpenArtifact.artifactTempVO.artifactID);

        consumeMaterialSelfOwnCount = ArtifactDataCenter.GetCanBeMaterialArtifactCountByID(defaultOpenArtifact.artifactTempVO.artifactID);

        // When heroKey is 0, one copy is taken off the count. With 3 matching copies and 2
        // required, the label reads 2/2 and still passes; with a nonzero heroKey it reads 3/2.
        if (defaultOpenArtifact.artifactBagInfo.heroKey == 0)
        {
            consumeMaterialSelfOwnCount -= 1;
        }

        if (upGradeTempData.ornaments <= consumeMaterialSelfOwnCount)
        {
            lblupGradeConsumeSelfNum.text = string.Format("{0}/{1}", "[00ff00]" + consumeMaterialSelfOwnCount + "[-]", upGradeTempData.ornaments);
        }
        else
        {
            lblupGradeConsumeSelfNum.text = string.Format("{0}/{1}", "[ff0000]" + consumeMaterialSelfOwnCount + "[-]", upGradeTempData.ornaments);
        }
    }

    /// <summary>
    /// The checks run in order. If the other material is short, its source panel opens; if artifact
    /// copies are short, the artifact's source panel opens; only when both suffice is the advance
    /// sent. It uses the counts cached by the last SetUpGradeConsumeInfo.
    /// </summary>
    public void onUpGradeClick()
    {
        if (upGradeTempData.itmeNum > consumeMaterialOtherOwnCount)
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", upGradeTempData.itmeID, (EItemType)upGradeTempData.itmeType);
            return;
        }
        if (upGradeTempData.ornaments > consumeMaterialSelfOwnCount)
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", defaultOpenArtifact.artifactTempVO.artifactID, EItemType.Artifact);
            return;
        }
        // If fewer non-enhanced copies exist than are required, the advance is sent only from the
        // confirm callback of the notice; otherwise it is sent at once with the same arguments.
        int notenhancedCount = ArtifactDataCenter.GetNotEnhancedArtifactCountByID(defaultOpenArtifact.artifactTempVO.artifactID);
        if (upGradeTempData.ornaments > notenhancedCount)
        {
            MUtils.ShowNotice(StormLocalization.Get("ArtifactUpGrade_Consume_EnhancedItem_Notice"), () =>
            {
                ArtifactCGMessage.CG_Advance_Artifact(defaultOpenArtifact.artifactBagInfo.artifactKey,true);
            });
        }
        else
        {
            ArtifactCGMessage.CG_Advance_Artifact(defaultOpenArtifact.artifactBagInfo.artifactKey,true);
        }
    }

    /// <summary>
    /// Mirrors the first check in onUpGradeClick: when short, it opens the material's source panel;
    /// otherwise it shows the item tip anchored to this panel's transform.
    /// </summary>
    public void OnOtherMaterialClick()
    {
        if (upGradeTempData.itmeNum > consumeMaterialOtherOwnCount)
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", upGradeTempData.itmeID, (EItemType)upGradeTempData.itmeType);
        }
        else
        {
            MUtils.ShowItemPoptips(upGradeTempData.itmeType, upGradeTempData.itmeID, transform);
        }
    }

    /// <summary>
    /// Same pattern for copies of the artifact itself, using the count after the heroKey
    /// adjustment.
    /// </summary>
    public void OnSelfMaterialClick()
    {
        if (upGradeTempData.ornaments > consumeMaterialSelfOwnCount)
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", defaultOpenArtifact.artifactTempVO.artifactID, EItemType.Artifact);
        }
        else
        {
            MUtils.ShowItemPoptips((int)EItemType.Artifact, defaultOpenArtifact.artifactTempVO.artifactID, transform);
        }
    }


    /// <summary>
    /// Opens the strengthen panel on the same artifact before closing this one. OnClose also
    /// unregisters the item-slot callback.
    /// </summary>
    public void OnReturnEnhancePanel()
    {
        UIArtifactStrongAndAdvancePanel.instance.strongerPanel.OnOpen(defaultOpenArtifact);
        UIArtifactStrongAndAdvancePanel.instance.advancePanel.OnClose();
    }
}
