/*
 * Pairs a source artifact with a target artifact and sends an inherit request for the pair. A
 * source has been raised above its basic grade or past level 1; a target is still at basic grade
 * and level 1. Both are picked through the UIArtifactEquipChoose overlay, and their base stats and
 * seal rows are shown side by side. Confirming checks the source's diamond cost before sending the
 * request. Opening registers for split/inherit data; when a notification arrives with the success
 * flag set, a coroutine shows a success effect, clears the flag, closes this panel and opens the
 * strengthen panel on the target.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class UIArtifactInheritancePanel : UIPanelCtrlBase
{
    public UIIconCtrl artifactCurrent;
    public UIIconCtrl artifactNext;

    public UILabel inheritanceConsume;

    public GameObject currentHaveArtifact;
    public GameObject currentNotHaveArtifact;
    public GameObject nextHaveArtifact;
    public GameObject nextNotHaveArtifact;

    public GameObject currentNameFrame;
    public GameObject nextNameFrame;

    public UIArtifactEquipChoose choosePanel;

    public GameObject artifactPropsGroup;
    public GameObject clickMask;

    public GameObject inheritEffectWord;
    public Transform inheritEndPoint;

    public UILabel baseProNameCur1;
    public UILabel baseProNameCur2;
    public UILabel baseProNameCur3;
    public UILabel baseProNameCur4;
    public UILabel baseConstNameCur1;
    public UILabel baseConstNameCur2;
    public UILabel baseConstNameCur3;
    public UILabel baseConstNameCur4;
    public UILabel[] sealProNameCurList;

    public UILabel baseProNameNext1;
    public UILabel baseProNameNext2;
    public UILabel baseProNameNext3;
    public UILabel baseProNameNext4;
    public UILabel baseConstNameNext1;
    public UILabel baseConstNameNext2;
    public UILabel baseConstNameNext3;
    public UILabel baseConstNameNext4;
    public UILabel[] sealProNameNextList;

    enum ArtifactChooseFrom
    {
        CURRENT_CHOOSE,
        NEXT_CHOOSE
    }


    /// <summary>
    /// Source artifact, null until chosen. Its inheritcost is both the cost shown and the cost
    /// checked before sending.
    /// </summary>
    private ArtifactDataInfo currentArtifact;
    /// <summary>
    /// Target artifact, null until chosen. After a successful inherit, the strengthen panel opens
    /// on it.
    /// </summary>
    private ArtifactDataInfo nextArtifact;
    /// <summary>
    /// Artifact passed in when the panel opened. Only the strengthen and baptize shortcuts use it,
    /// not the inherit pair.
    /// </summary>
    private ArtifactDataInfo defaultOpenArtifact;
    /// <summary>
    /// Key of the item picked in the open chooser, -1 while nothing is picked. OnChooseFinish looks
    /// the artifact up by this key.
    /// </summary>
    private long chooseIndex;
    private List<ItemInfo> currentItemList;
    private List<ItemInfo> nextItemList;
    private UIChooseArtifactItem choosedItem;
    /// <summary>
    /// Which slot the open chooser fills.
    /// </summary>
    private ArtifactChooseFrom chooseFrom;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        defaultOpenArtifact = (ArtifactDataInfo)obj[0];
        // On every open, the chooser starts closed and both slots start empty.
        choosePanel.Close();
        RefreshCurrentData();
        DynamicDataCenter.RequestData(EmDataType.Artifact_SplitOrInherit, new DynamicDataCenter.DataReceiveDelegate(ReceiveInheritResult), true);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.Artifact_SplitOrInherit, new DynamicDataCenter.DataReceiveDelegate(ReceiveInheritResult));
    }

    /// <summary>
    /// Only the success flag is checked; other notifications on this data type are ignored.
    /// </summary>
    void ReceiveInheritResult(params object[] obj)
    {
        if(ArtifactDataCenter.isInheritArtifactSuccess)
        {
            StartCoroutine(Delayshow());
        }
    }
	IEnumerator Delayshow()
	{
		// Waits 0.1 seconds before showing the result.
		yield return new WaitForSeconds(0.1f);
		OnInheritSucced();
        // The flag is cleared so a later notification on the same data type does not start this
        // sequence again.
        ArtifactDataCenter.isInheritArtifactSuccess = false;

        //传承成功后,跳转到强化界面
        CloseClick();
        UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactStrongerAndAdvancePanel",new object[]{ nextArtifact });
    }
    public void OnInheritSucced()
    {
        // Setting the parent keeps world scale, so localScale is reset to 1 to size the effect
        // relative to the panel.
        var go = (GameObject)GameObject.Instantiate(inheritEffectWord);
        go.transform.parent = base.transform;
        go.transform.localScale = new Vector3(1, 1, 1);
        UIEquipEnhanceSuccessTips tips = go.GetComponent<UIEquipEnhanceSuccessTips>();
        tips.ShowTips(StormLocalization.Get("Artifact_Inherit_Success"), inheritEndPoint);
    }

    /// <summary>
    /// Rebuilds both candidate lists from the server list and then empties both slots.
    /// </summary>
    public void RefreshCurrentData()
    {
        currentItemList = RefreshItemList(true);
        nextItemList = RefreshItemList(false);

        SetDataEmpty();
    }

    /// <summary>
    /// Resets both slots to their placeholder state: chosen artifacts null, stat and seal labels
    /// blank, names blank and the cost shown as 0.
    /// </summary>
    private void SetDataEmpty()
    {
        currentArtifact = null;
        nextArtifact = null;
        clickMask.SetActive(false);
        currentHaveArtifact.SetActive(false);
        nextHaveArtifact.SetActive(false);
        currentNameFrame.SetActive(false);
        nextNameFrame.SetActive(false);
        currentNotHaveArtifact.SetActive(true);
        nextNotHaveArtifact.SetActive(true);

        baseProNameCur1.text = baseProNameCur4.text = baseProNameCur3.text = baseProNameCur2.text = baseProNameCur1.text = string.Empty;
        baseConstNameCur1.text = baseConstNameCur4.text = baseConstNameCur3.text = baseConstNameCur2.text = baseConstNameCur1.text = string.Empty;
        baseProNameNext1.text = baseProNameNext4.text = baseProNameNext3.text = baseProNameNext2.text = baseProNameNext1.text = string.Empty;
        baseConstNameNext1.text = baseConstNameNext4.text = baseConstNameNext3.text = baseConstNameNext2.text = baseConstNameNext1.text = string.Empty;

        for (int i = 0,max = sealProNameCurList.Length; i < max; i++)
        {
            sealProNameCurList[i].text = string.Empty;
        }
        for (int i = 0, max = sealProNameNextList.Length; i < max; i++)
        {
            sealProNameNextList[i].text = string.Empty;
        }

        artifactCurrent.lblName.text = artifactNext.lblName.text = string.Empty;
        inheritanceConsume.text = 0 + string.Empty;
    }

    /// <summary>
    /// Fills the source slot with the icon and colored name, sets the cost label from this
    /// artifact's inheritcost, packs the nonzero base stats into the first empty rows, and then
    /// fills the seal rows.
    /// </summary>
    public void SetDataCurrent( ArtifactDataInfo obj )
    {
        currentHaveArtifact.SetActive(true);
        currentNameFrame.SetActive(true);
        currentNotHaveArtifact.SetActive(false);

        currentArtifact = obj;

        baseProNameCur1.text = baseProNameCur4.text = baseProNameCur3.text = baseProNameCur2.text = string.Empty;
        baseConstNameCur1.text = baseConstNameCur4.text = baseConstNameCur3.text = baseConstNameCur2.text = string.Empty;

        artifactCurrent.SetInfo(
            MUtils.GetHeroQualityColor(obj.artifactBagInfo.artifactGrade) + StormLocalization.Get(obj.artifactTempVO.artifactName),
            0,
            obj.artifactTempVO.Icon,
            obj.artifactBagInfo.artifactGrade,
            0);

        inheritanceConsume.text = obj.artifactLevelTempVO.inheritcost.ToString();

        int[] proList = new int[]
        {
            obj.artifactLevelTempVO.attack, 
            obj.artifactLevelTempVO.hp, 
            obj.artifactLevelTempVO.armor,
            obj.artifactLevelTempVO.magicResistance
        };
        string[] names = new string[]
        {
            "EquipRefineType1",
            "EquipRefineType3",
            "EquipRefineType2",
            "EquipRefineType10"
        };

        for (int i = 0,max = proList.Length ; i < max ; i++)
        {
            if ( proList[i] == 0 )
            {
                continue;
            }
            // A row is free while its value label is empty; the value labels were blanked above.
            if (baseProNameCur1.text == string.Empty)
            {
                baseConstNameCur1.text = StormLocalization.Get(names[i]) + ":";
                baseProNameCur1.text = proList[i].ToString();
            }
            else if ( baseProNameCur2.text == string.Empty )
            {
                baseConstNameCur2.text = StormLocalization.Get(names[i]) + ":";
                baseProNameCur2.text = proList[i].ToString();
            }
            else if (baseProNameCur3.text == string.Empty)
            {
                baseConstNameCur3.text = StormLocalization.Get(names[i]) + ":";
                baseProNameCur3.text = proList[i].ToString();
            }
            else if (baseProNameCur4.text == string.Empty)
            {
                baseConstNameCur4.text = StormLocalization.Get(names[i]) + ":";
                baseProNameCur4.text = proList[i].ToString();
            }
        }

        //封印属性
        int grade = 0;
        // Every seal row starts with the inactive text in the grade-0 color. Each succinct entry
        // with a positive value then overwrites the text of the row at the same index, so the row
        // array must be at least as long as succinctPropList. The entry's grade reaches only the
        // text; the color stays the grade-0 color.
        for (int i = 0, max = sealProNameCurList.Length; i < max; i++)
        {
            sealProNameCurList[i].text = StormLocalization.Get("HeroSkillBookUnActive");
            sealProNameCurList[i].color = MUtils.GetQualityColor(grade);
        }
        for (int i = 0,max = obj.artifactBagInfo.succinctPropList.Count ; i < max ; i++)
        {
            if (obj.artifactBagInfo.succinctPropList[i].propValue > 0)
            {
                grade = obj.artifactBagInfo.succinctPropList[i].attributeGrade;
                sealProNameCurList[i].text = string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"), MUtils.GetGradeChineseStr(grade), string.Empty, StormLocalization.Get("Id_General_Attribute"));
            }
        }
    }

    /// <summary>
    /// Fills the target slot as SetDataCurrent does, but leaves the cost label unchanged and shows
    /// every seal row as inactive whatever the artifact's refine data holds.
    /// </summary>
    public void SetDataNext(ArtifactDataInfo obj)
    {
        nextHaveArtifact.SetActive(true);
        nextNameFrame.SetActive(true);
        nextNotHaveArtifact.SetActive(false);

        nextArtifact = obj;

        baseProNameNext1.text = baseProNameNext4.text = baseProNameNext3.text = baseProNameNext2.text = string.Empty;
        baseConstNameNext1.text = baseConstNameNext4.text = baseConstNameNext3.text = baseConstNameNext2.text = string.Empty;

        artifactNext.SetInfo( 
            MUtils.GetHeroQualityColor(obj.artifactBagInfo.artifactGrade) + StormLocalization.Get( obj.artifactTempVO.artifactName ),
            0,
            obj.artifactTempVO.Icon,
            obj.artifactBagInfo.artifactGrade,
            0 );

        int[] proList = new int[]
        {
            obj.artifactLevelTempVO.attack, 
            obj.artifactLevelTempVO.hp, 
            obj.artifactLevelTempVO.armor,
            obj.artifactLevelTempVO.magicResistance
        };
        string[] names = new string[]
        {
            "EquipRefineType1",
            "EquipRefineType3",
            "EquipRefineType2",
            "EquipRefineType10"
        };

        for (int i = 0,max = proList.Length; i < max; i++)
        {
            if (proList[i] == 0)
            {
                continue;
            }
            if (baseProNameNext1.text == string.Empty)
            {
                baseConstNameNext1.text = StormLocalization.Get(names[i]) + ":";
                baseProNameNext1.text = proList[i].ToString();
            }
            else if (baseProNameNext2.text == string.Empty)
            {
                baseConstNameNext2.text = StormLocalization.Get(names[i]) + ":";
                baseProNameNext2.text = proList[i].ToString();
            }
            else if (baseProNameNext3.text == string.Empty)
            {
                baseConstNameNext3.text = StormLocalization.Get(names[i]) + ":";
                baseProNameNext3.text = proList[i].ToString();
            }
            else if (baseProNameNext4.text == string.Empty)
            {
                baseConstNameNext4.text = StormLocalization.Get(names[i]) + ":";
                baseProNameNext4.text = proList[i].ToString();
            }
        }

        //封印属性
        int grade = 0;
        for (int i = 0, max = sealProNameNextList.Length; i < max; i++)
        {
            sealProNameNextList[i].text = StormLocalization.Get("HeroSkillBookUnActive");
            sealProNameNextList[i].color = MUtils.GetQualityColor(grade);
        }
    }

    /// <summary>
    /// Both slots must be filled, otherwise a tip asks the player to choose. If the source's
    /// inheritcost exceeds the role's diamonds, the material source panel for diamonds opens
    /// instead of sending the request. The result comes back through ReceiveInheritResult.
    /// </summary>
    public void OnClickInheritance()
    {
        if(nextArtifact != null && currentArtifact != null)
        {

            if (currentArtifact.artifactLevelTempVO.inheritcost > RoleDataCenter.roleInfoData.roleResBean.diamond)
            {
                UIPanelManagerMainCity.GetInstance().OpenPanel("MaterialOriginPanel", new object[] { 0, EItemType.Diamond });
                return;
            }

            ArtifactCGMessage.CG_Transmit_Artifact(currentArtifact.artifactBagInfo.artifactKey, nextArtifact.artifactBagInfo.artifactKey, true);
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ChooseArtifactToInherit"),true,"ffffff");
        }
    }

    /// <summary>
    /// Clears the pick and opens the chooser on the source candidates.
    /// </summary>
    public void OnChooseCurArtifact()
    {
        chooseIndex = -1;
        chooseFrom = ArtifactChooseFrom.CURRENT_CHOOSE;
        choosePanel.Open(currentItemList);
    }

    /// <summary>
    /// Clears the pick and opens the chooser on the target candidates.
    /// </summary>
    public void OnChooseNextArtifact()
    {
        chooseIndex = -1;
        chooseFrom = ArtifactChooseFrom.NEXT_CHOOSE;
        choosePanel.Open(nextItemList);
    }

    /// <summary>
    /// Clicking the already picked key does nothing. Otherwise the previous item's mark and isCheck
    /// are cleared and the new item gets both, so at most one item is marked.
    /// </summary>
    public void OnItemChoose(UIChooseArtifactItem itemCtrl)
    {
        if (itemCtrl.itemInfo.key == chooseIndex)
        {
            return;
        }
        chooseIndex = itemCtrl.itemInfo.key;
        if (choosedItem != null)
        {
            choosedItem.ShowChoosedMark(false);
            choosedItem.itemInfo.isCheck = false;
        }

        choosedItem = itemCtrl;
        itemCtrl.ShowChoosedMark(true);
        itemCtrl.itemInfo.isCheck = true;
    }

    /// <summary>
    /// When the key finds no artifact, the chooser simply closes. The pick is refused if it has the
    /// same artifactId as the artifact in the other slot, or if its heroKey resolves to a hero,
    /// meaning it is equipped. A refusal shows a tip and leaves the chooser open.
    /// </summary>
    public void OnChooseFinish()
    {
        ArtifactDataInfo choosedArtifactInfo = ArtifactDataCenter.GetArtifactByKey(chooseIndex);
        if (choosedArtifactInfo == null)
        {
            choosePanel.Close();
            return;
        }

        //与被传承目标为相同类型时不允许传承
        if (chooseFrom == ArtifactChooseFrom.NEXT_CHOOSE)
        {
            if (currentArtifact != null && choosedArtifactInfo.artifactBagInfo.artifactId == currentArtifact.artifactBagInfo.artifactId)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("ArtifactCanNotInheritFromSameType"), true, "ffffff");
                return;
            }
        }
        else if ( nextArtifact != null && choosedArtifactInfo.artifactBagInfo.artifactId == nextArtifact.artifactBagInfo.artifactId)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ArtifactCanNotInheritFromSameType"), true, "ffffff");
            return;
        }

        //装备中的不允许传承
        HeroData data = HeroDataCenter.GetHeroDataByHeroKey(choosedArtifactInfo.artifactBagInfo.heroKey);
        if (data != null ) 
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ArtifactCanNotInheritFromEquipd"),true,"ffffff");
            return;
        }

        switch (chooseFrom)
        {
            case ArtifactChooseFrom.CURRENT_CHOOSE:
                SetDataCurrent(choosedArtifactInfo);
                break;
            case ArtifactChooseFrom.NEXT_CHOOSE:
                SetDataNext(choosedArtifactInfo);
                break;
        }
        choosePanel.Close();
    }

    public void ArtifactPropsGroupOpen()
    {
        artifactPropsGroup.SetActive(true);
    }

    public void ArtifactPropsGroupClose()
    { 
        artifactPropsGroup.SetActive(false);
    }

    /// <summary>
    /// Builds both candidate lists in one pass, stores them in both fields and returns the one
    /// requested. For example, with basicgrade 2: grade 3 at level 1 is a source, grade 2 at level
    /// 1 is a target, and grade 2 at level 5 is a source. An artifact matching neither test goes
    /// into neither list.
    /// </summary>
    List<ItemInfo> RefreshItemList(bool isCurrent)
    {
        List<ArtifactDataInfo> dataList = ArtifactDataCenter.GetServerArtifactList();
        currentItemList = new List<ItemInfo>();
        nextItemList = new List<ItemInfo>();
        foreach (ArtifactDataInfo artifact in dataList)
        {
            ItemInfo itemInfoBase = new ItemInfo();
            itemInfoBase.key = artifact.artifactBagInfo.artifactKey;
            itemInfoBase.itemLv = artifact.artifactBagInfo.lv;
            itemInfoBase.itemType = 26;
            itemInfoBase.itemId = artifact.artifactBagInfo.artifactId;
            itemInfoBase.count = 1;
            itemInfoBase.grade = artifact.artifactBagInfo.artifactGrade;
            itemInfoBase.heroKey = artifact.artifactBagInfo.heroKey;
            itemInfoBase.isCheck = false;
            if (artifact.artifactBagInfo.artifactGrade > artifact.artifactTempVO.basicgrade || artifact.artifactBagInfo.lv > 1) //如果不相等
            {
                currentItemList.Add(itemInfoBase);
            }
            else if (artifact.artifactBagInfo.artifactGrade == artifact.artifactTempVO.basicgrade && artifact.artifactBagInfo.lv == 1)
            {
                nextItemList.Add(itemInfoBase);
            }
        }
        return isCurrent ? currentItemList : nextItemList;
    }

    public void OnClickSplitArtifactButton()
    {
    }

    /// <summary>
    /// Opens the strengthen panel on the artifact this panel was opened with and closes this panel;
    /// the chosen slots are not used.
    /// </summary>
    public void OnClickStrengthArtifactButton()
    {
        if (defaultOpenArtifact != null)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactStrongerAndAdvancePanel", new object[] { defaultOpenArtifact });
            CloseClick();
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactStrongerAndAdvancePanel", new object[] { defaultOpenArtifact });
        }
    }

    /// <summary>
    /// Opens the baptize panel in the same way on the artifact this panel was opened with.
    /// </summary>
    public void OnClickBaptizeArtifactButton()
    {
        if (defaultOpenArtifact != null)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactBaptizePanel", new object[] { defaultOpenArtifact });
            CloseClick();
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactBaptizePanel", new object[] { defaultOpenArtifact });
        }
    }


    public void OnHelpClicked()
    {
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", new object[] { StormLocalization.Get("ArtifactInheritPanel_help") });
    }
}
