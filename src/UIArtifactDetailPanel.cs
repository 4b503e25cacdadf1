/*
 * Shows one artifact from the server artifact list. It displays the artifact's colored name, the
 * hero that has it equipped or owns it, its base stats and its refine (succinct) properties, with
 * buttons that open the follow-up artifact panels. The panel keeps the shown artifact and its
 * index in the list. Opening registers data callbacks, so each artifact data update re-resolves
 * that index and redraws; the previous and next buttons step the index and reuse the same redraw
 * path. Closing unregisters the callbacks and releases the displayed model.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIArtifactDetailPanel : UIPanelCtrlBase
{
    public UITextureCtrl artifactTexture;
    public UILabel nameLabel;
    public UILabel equipedHero;
    public UIScrollView scrollView;

    public UILabel property1;
    public UILabel property1num;
    public UILabel property2;
    public UILabel property2num;
    public UILabel property3;
    public UILabel property3num;
    public UILabel property4;
    public UILabel property4num;

    //深度培养
    public UILabel markName1;
    public UILabel markNameNum1;
    public UILabel markName2;
    public UILabel markNameNum2;
    public UILabel markName3;
    public UILabel markNameNum3;
    public UILabel markName4;
    public UILabel markNameNum4;

    public GameObject strengthBtn;
    public GameObject UpGradeBtn;
    public GameObject refineBtn;
    public GameObject previewNextBtn;
    public GameObject inheritBtn;
    public GameObject apartBtn;

    public GameObject nextBtn;
    public GameObject preBtn;

    public UIParticleEffect advanceEffectPreview;

    private static string[] imageNamesFiveStar = new string[] { "empty_05", "one_05", "two_05", "three_05", "four_05", "five_05" };

    /// <summary>
    /// Artifact currently shown. Every button handler acts on it, and UpdateGridUI replaces it with
    /// the matching entry of the refreshed server list.
    /// </summary>
    private ArtifactDataInfo defaultOpenArtifact;
    /// <summary>
    /// Position of the shown artifact in the server list, -1 before the panel first opens. It
    /// decides whether the previous and next buttons are visible.
    /// </summary>
    private int curArtifactIndex = -1;
    private static UIArtifactDetailPanel instance;
    public static UIArtifactDetailPanel Instance
    {
        get { return instance; }
    }
	/// <summary>
	/// Instance stays null until this component's Start has run.
	/// </summary>
	private void Start() {
	    instance = this;
	}

    protected override void _OnOpen(params object[] obj)
    {
        // A null argument array opens on the first server artifact; otherwise the first argument
        // is taken as the artifact to show.
        if (obj == null)
        {
            defaultOpenArtifact = ArtifactDataCenter.GetServerArtifactList()[0];
        }
        else
        {
            defaultOpenArtifact = (ArtifactDataInfo)obj[0];
        }

        // The index is resolved before the callbacks are registered because both callbacks read
        // it.
        curArtifactIndex = ArtifactDataCenter.GetServerArtifactIndex(defaultOpenArtifact);
        SetArtifactData(defaultOpenArtifact);
        RequestDataFromDataCenter(true);
    }

    protected override void _OnClose()
    {
        RequestDataFromDataCenter(false);
        DisplayModelManager.Release();
    }

    /// <summary>
    /// With true, UpdateGridUI is subscribed to artifact data and the arrow-button refresh to
    /// function-open data; with false, the same two methods are removed. It is called with false on
    /// close and when the inheritance panel is opened.
    /// </summary>
    private void RequestDataFromDataCenter( bool active )
    {
        if (active)
        {
            DynamicDataCenter.RequestData(EmDataType.ArtifactData, new DynamicDataCenter.DataReceiveDelegate(UpdateGridUI), true);
            DynamicDataCenter.RequestData(EmDataType.NEW_FUNCTION_OPEN, new DynamicDataCenter.DataReceiveDelegate(UpdateChangeArtifactButtonState), true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.ArtifactData, new DynamicDataCenter.DataReceiveDelegate(UpdateGridUI));
            DynamicDataCenter.RemoveCallBack(EmDataType.NEW_FUNCTION_OPEN, new DynamicDataCenter.DataReceiveDelegate(UpdateChangeArtifactButtonState));
           
        }
    }

    /// <summary>
    /// Looks the shown artifact up again in the current server list and shows the entry at that
    /// index, so changes delivered by a data update appear. If the index is out of range, for
    /// example because the artifact is no longer in the list, it falls back to the first entry and
    /// recomputes the index. The arrow buttons are refreshed from the re-resolved index first, and
    /// the model is redrawn last.
    /// </summary>
    private void UpdateGridUI(params object[] objs)
    {
        curArtifactIndex = ArtifactDataCenter.GetServerArtifactIndex(defaultOpenArtifact);
        
        UpdateChangeArtifactButtonState();
        List<ArtifactDataInfo> list = ArtifactDataCenter.GetServerArtifactList();
        if (list != null && list.Count > curArtifactIndex && curArtifactIndex > -1)
        {
            defaultOpenArtifact = list[curArtifactIndex];
            SetArtifactData(defaultOpenArtifact);
        }
        else
        {
            defaultOpenArtifact = list[0];
            SetArtifactData(defaultOpenArtifact);
            curArtifactIndex = ArtifactDataCenter.GetServerArtifactIndex(defaultOpenArtifact);
        }

        ReturnDetailPanelShowModel();
    }

    /// <summary>
    /// Shows display background 7 and the model of the current artifact through
    /// DisplayModelManager.
    /// </summary>
    public void ReturnDetailPanelShowModel()
    {
        DisplayModelManager.ShowBackground(7);
        DisplayModelManager.ShowModel(defaultOpenArtifact.GetModelID(), true, string.Empty, false);
    }

    private void SetArtifactData( ArtifactDataInfo equipDataInfo )
    {
        // The name is wrapped in the color code for the artifact's grade and closed with [-].
        nameLabel.text = MUtils.GetHeroQualityColor(equipDataInfo.artifactBagInfo.artifactGrade) + StormLocalization.Get(equipDataInfo.artifactTempVO.artifactName) + "[-]";

        // An equipping hero takes priority. Otherwise the hero named as owner in the artifact
        // template is shown with a different suffix, and if there is neither, the label is
        // blanked.
        HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(equipDataInfo.artifactBagInfo.heroKey);
        if (heroData != null)
        {
            equipedHero.text = string.Format("{0}{1}[-] {2}", MUtils.GetHeroQualityColor(heroData.heroTmpl.grade), StormLocalization.Get( heroData.heroTmpl.nameType), StormLocalization.Get("Artifact_AlreadyEquip"));
        }
        else
        {
            HeroTemplateVO templateVO = HeroTemplateVODataCenter.GetTemplateVO(equipDataInfo.artifactTempVO.ownHero, true);
            if (templateVO != null)
            {
                equipedHero.text = string.Format("{0}{1}[-] {2}", MUtils.GetHeroQualityColor(templateVO.grade), StormLocalization.Get( templateVO.nameType), StormLocalization.Get("Artifact_OwnHero"));
            }
            else
            {
                equipedHero.text = string.Empty;
            }
        }

        // The strengthen button shows when the artifact can level up or has reached the top. The
        // preview button shows only when a grade template exists for the next grade.
        strengthBtn.SetActive(equipDataInfo.isUpLevel || equipDataInfo.isReachTop);
        UpGradeBtn.SetActive(equipDataInfo.isUpGrade);
        refineBtn.SetActive( true );
        previewNextBtn.SetActive(StaticDataCenter.GetArtifactGradeTemplateVO(equipDataInfo.artifactBagInfo.artifactGrade + 1) != null);

        // Stats and localization keys are paired by index: attack, hp, armor and magic resistance
        // go with EquipRefineType keys 1, 3, 2 and 10.
        int[] proList = new int[]
        {
            equipDataInfo.artifactLevelTempVO.attack, 
            equipDataInfo.artifactLevelTempVO.hp, 
            equipDataInfo.artifactLevelTempVO.armor,
            equipDataInfo.artifactLevelTempVO.magicResistance
        };
        string[] names = new string[]
        {
            "EquipRefineType1",
            "EquipRefineType3",
            "EquipRefineType2",
            "EquipRefineType10"
        };

        int[] indexs = new int[] { 1, 10, 2, 3 };
        // The name labels are blanked first because the loop below finds the next free slot by
        // checking for empty text.
        property1.text = string.Empty;
        property2.text = string.Empty;
        property3.text = string.Empty;
        property4.text = string.Empty;

        // Zero stats are skipped and nonzero ones are packed into the first free slot. For
        // example, with attack 120, hp 0, armor 30 and magic resistance 0, slot 1 shows attack
        // 120, slot 2 shows armor 30, and slots 3 and 4 stay blank.
        for (int i = 0; i < proList.Length; i++)
        {
            if (proList[i] == 0)
            {
                continue;
            }
            if (string.IsNullOrEmpty(property1.text))
            {
                property1.text = StormLocalization.Get(names[i]) + ":";
                property1num.text = MUtils.FormatNumber(proList[i]);
            }
            else if (string.IsNullOrEmpty(property2.text))
            {
                property2.text = StormLocalization.Get(names[i]) + ":";
                property2num.text = MUtils.FormatNumber(proList[i]);
            }
            else if (string.IsNullOrEmpty(property3.text))
            {
                property3.text = StormLocalization.Get(names[i]) + ":";
                property3num.text = MUtils.FormatNumber(proList[i]);
            }
            else if (string.IsNullOrEmpty(property4.text))
            {
                property4.text = StormLocalization.Get(names[i]) + ":";
                property4num.text = MUtils.FormatNumber(proList[i]);
            }
        }
        
        SetArtifactRefineAtt( equipDataInfo );
    }

    /// <summary>
    /// Fills up to four refine property rows from succinctPropList in list order, packing each into
    /// the first empty name label as the base stats do. The first entry with kind 0 or value 0 ends
    /// the whole method, so later entries are not shown. Entries arriving after all four rows are
    /// filled match no branch and are ignored.
    /// </summary>
    private void SetArtifactRefineAtt( ArtifactDataInfo equipDataInfo )
    {
        //深度培养
        markName1.text = string.Empty;
        markNameNum1.text = string.Empty;
        markName2.text = string.Empty;
        markNameNum2.text = string.Empty;
        markName3.text = string.Empty;
        markNameNum3.text = string.Empty;
        markName4.text = string.Empty;
        markNameNum4.text = string.Empty;
        foreach (SuccinctPropData succinctData in equipDataInfo.artifactBagInfo.succinctPropList)
        {
            if (succinctData.propKind == 0 || succinctData.propValue == 0)
            {
                return;
            }
            if (string.IsNullOrEmpty(markName1.text))
            {
                // Kind 106 shows its name alone, with no colon after it and an empty value label.
                markName1.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succinctData.attributeGrade), StormLocalization.Get("EquipRefineType" + succinctData.propKind.ToString()) + (succinctData.propKind == 106 ? string.Empty :":"));

                //百分比
                if (succinctData.propKind >= 101 && succinctData.propKind != 105 && succinctData.propKind != 106)
                {
                    markNameNum1.text = string.Format("{0}{1}%[-]", MUtils.GetItemQualityColor(succinctData.attributeGrade), succinctData.propValue / 100f);
                }
                else if (succinctData.propKind == 106)
                {
                    markNameNum1.text = string.Empty;
                }
                else
                {
                    markNameNum1.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succinctData.attributeGrade), succinctData.propValue);
                }
            }
            else if (string.IsNullOrEmpty(markName2.text))
            {
                // Same formatting rules as row 1, applied to the second free row.
                markName2.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succinctData.attributeGrade), StormLocalization.Get("EquipRefineType" + succinctData.propKind.ToString()) + (succinctData.propKind == 106 ? string.Empty : ":"));

                //百分比
                if (succinctData.propKind >= 101 && succinctData.propKind != 105 && succinctData.propKind != 106)
                {
                    markNameNum2.text = string.Format("{0}{1}%[-]", MUtils.GetItemQualityColor(succinctData.attributeGrade), succinctData.propValue / 100f);
                }
                else if (succinctData.propKind == 106)
                {
                    markNameNum2.text = string.Empty;   
                }
                else
                {
                    markNameNum2.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succinctData.attributeGrade), succinctData.propValue);
                }
            }
            else if (string.IsNullOrEmpty(markName3.text))
            {
                // Same formatting rules as row 1, applied to the third free row.
                markName3.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succinctData.attributeGrade), StormLocalization.Get("EquipRefineType" + succinctData.propKind.ToString()) + (succinctData.propKind == 106 ? string.Empty : ":"));

                //百分比
                if (succinctData.propKind >= 101 && succinctData.propKind != 105 && succinctData.propKind != 106)
                {
                    markNameNum3.text = string.Format("{0}{1}%[-]", MUtils.GetItemQualityColor(succinctData.attributeGrade), succinctData.propValue / 100f);
                }
                else if (succinctData.propKind == 106)
                {
                    markNameNum3.text = string.Empty;  
                }
                else
                {
                    markNameNum3.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succinctData.attributeGrade), succinctData.propValue );
                }
            }
            else if (string.IsNullOrEmpty(markName4.text))
            {
                // Same formatting rules as row 1, applied to the fourth and last row.
                markName4.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succinctData.attributeGrade), StormLocalization.Get("EquipRefineType" + succinctData.propKind.ToString()) + (succinctData.propKind == 106 ? string.Empty : ":"));

                //百分比
                if (succinctData.propKind >= 101 && succinctData.propKind != 105 && succinctData.propKind != 106)
                {
                    markNameNum4.text = string.Format("{0}{1}%[-]", MUtils.GetItemQualityColor(succinctData.attributeGrade), succinctData.propValue / 100f );
                }
                else if (succinctData.propKind == 106)
                {
                    markNameNum4.text = string.Empty;  
                }
                else
                {
                    markNameNum4.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succinctData.attributeGrade), succinctData.propValue);
                }
            }

        }
    }



    /// <summary>
    /// Steps back one entry and redraws through UpdateGridUI, which re-resolves the index from the
    /// newly chosen artifact. It does nothing when the first entry is shown.
    /// </summary>
    public void OnPreArtifactBtnClicked()
    {
        if (curArtifactIndex > 0)
        {
            curArtifactIndex--;
            defaultOpenArtifact = ArtifactDataCenter.GetServerArtifactList()[curArtifactIndex];
            UpdateGridUI();
        }
        
    }

    /// <summary>
    /// Steps forward one entry the same way. It does nothing when the last entry is shown.
    /// </summary>
    public void OnNextArtifactBtnClicked()
    {

        if (curArtifactIndex < ArtifactDataCenter.GetServerArtifactList().Count - 1)
        {
            curArtifactIndex++;
            defaultOpenArtifact = ArtifactDataCenter.GetServerArtifactList()[curArtifactIndex];
            UpdateGridUI();
        }

    }


    /// <summary>
    /// Previous shows only above index 0 and next only below the last index, so with a one-item
    /// list both are hidden. The data callback arguments are ignored.
    /// </summary>
    private void UpdateChangeArtifactButtonState(params object[] objs)
    {
        preBtn.gameObject.SetActive(curArtifactIndex > 0 );
        nextBtn.gameObject.SetActive(curArtifactIndex < ArtifactDataCenter.GetServerArtifactList().Count - 1 );
    }


    /// <summary>
    /// Function 11 must be open; if it is not, the function template's click tip is shown and
    /// nothing opens. The strengthen panel receives the artifact plus 0, while onUpGradeClick opens
    /// the same panel with 1.
    /// </summary>
    public void onEnhanceClick()
    {
        if (!RoleDataCenter.IsFunctionOpened(11))
        {
            NewFunctionTemplateVO template = NewFunctionTemplateVODataCenter.GetTemplateVO(11, true);
            MUtils.ShowNotice(StormLocalization.Get(template.clickTips), null, null);
            return;
        }
        if (defaultOpenArtifact != null)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactStrongerAndAdvancePanel", new object[] { defaultOpenArtifact, 0 });
        }
    }

	public void onRefineClick()
	{

        // Gated on function 35 in the same way before the baptize panel opens with mode 1.
        if (!RoleDataCenter.IsFunctionOpened(35))
        {
            NewFunctionTemplateVO template = NewFunctionTemplateVODataCenter.GetTemplateVO(35, true);
            MUtils.ShowNotice(StormLocalization.Get(template.clickTips), null, null);
            return;
        }
        if (defaultOpenArtifact != null)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactBaptizePanel", new object[] { defaultOpenArtifact, 1 });
        }
	}

    public void onUpGradeClick()
    {
        if (defaultOpenArtifact != null)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactStrongerAndAdvancePanel", new object[] { defaultOpenArtifact, 1 });
        }
    }

    public void onOpenPreviewNextGrade()
    {
        if (defaultOpenArtifact != null)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactPreviewNextArtifactPanel", new object[] { defaultOpenArtifact});
        }
    }

    /// <summary>
    /// Opening the inheritance panel also unsubscribes this panel from data updates, so artifact
    /// changes made there do not redraw it until _OnOpen registers the callbacks again.
    /// </summary>
    public void onChuanChengClick()
    {
        if (defaultOpenArtifact != null)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactInheritancePanel", new object[] { defaultOpenArtifact, 1 });
            RequestDataFromDataCenter(false);
        }
    }

    public void onFenJieClick()
    {
        if (defaultOpenArtifact != null)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArifactSplitResultPanel", new object[] { defaultOpenArtifact, 1 });
        }
    }
}
