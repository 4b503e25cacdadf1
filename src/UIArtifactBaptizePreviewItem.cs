/*
 * Shows one row of the refinement preview grid: a stat name with an optional value, and one label
 * for each grade from 2 to 6. SetInfo takes an ArtifactRefineTemplateVOWithAtt built by the
 * preview panel and resets every label. It then shows either the unlock grade in the last column
 * or the grade columns filled from the row's grade-to-text map. The data class also carries the
 * sort key that orders the rows before they reach the grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIArtifactBaptizePreviewItem : UISuperGridItemCtrl
{
    public GameObject objDoubleNumberBG;
    public UILabel lblAttType;
    public UILabel lblGrade2Value;
    public UILabel lblGrade3Value;
    public UILabel lblGrade4Value;
    public UILabel lblGrade5Value;
    public UILabel lblGrade6Value;

    ArtifactRefineTemplateVOWithAtt artifactRefineData;

    /// <summary>
    /// Puts a "-" in its grade colour in each grade column. SetInfo runs this first, so columns
    /// with no value for this row show the dash instead of text from earlier data.
    /// </summary>
    void InitLabelStr()
    {
        lblAttType.text = string.Empty;
        lblGrade2Value.text = string.Format("{0}-[-]", MUtils.GetItemQualityColor(2));
        lblGrade3Value.text = string.Format("{0}-[-]", MUtils.GetItemQualityColor(3));
        lblGrade4Value.text = string.Format("{0}-[-]", MUtils.GetItemQualityColor(4));
        lblGrade5Value.text = string.Format("{0}-[-]", MUtils.GetItemQualityColor(5));
        lblGrade6Value.text = string.Format("{0}-[-]", MUtils.GetItemQualityColor(6));
    }

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // Odd indexes turn on the extra background, so rows alternate; indexes 0, 2 and 4 have it
        // off.
        objDoubleNumberBG.SetActive(!(this.nDataIndex % 2 == 0));
        artifactRefineData = (ArtifactRefineTemplateVOWithAtt)data.mDataBase;

        InitLabelStr();

        // attValueStr is empty unless the row was built from a template with a display grade.
        lblAttType.text = StormLocalization.Get("EquipRefineType" + artifactRefineData.attType.ToString()) + artifactRefineData.attValueStr;

        // A nonzero displayGrade fills only the grade-6 column, with that grade's text plus
        // ArtifactRefineAttOpenLev in that grade's colour; the other columns keep their dashes.
        if (artifactRefineData.displayGrade != 0)
        {
            lblGrade6Value.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(artifactRefineData.displayGrade), string.Format("{0}{1}", MUtils.GetGradeChineseStr(artifactRefineData.displayGrade), StormLocalization.Get("ArtifactRefineAttOpenLev")));
        }
        else
        {
            // Keys 2 to 6 fill the matching column, and other keys are ignored. For example,
            // {3:"120", 5:"300"} fills columns 3 and 5 and leaves dashes elsewhere.
            foreach (int key in artifactRefineData.artifactGradeValueList.Keys)
            {
                if (key == 2) lblGrade2Value.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(key), artifactRefineData.artifactGradeValueList[key]);
                if (key == 3)
                {
                    lblGrade3Value.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(key), artifactRefineData.artifactGradeValueList[key]);
                }
                else if (key == 4)
                {
                    lblGrade4Value.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(key), artifactRefineData.artifactGradeValueList[key]);
                }
                else if (key == 5)
                {
                    lblGrade5Value.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(key), artifactRefineData.artifactGradeValueList[key]);
                }
                else if (key == 6)
                {
                    lblGrade6Value.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(key), artifactRefineData.artifactGradeValueList[key]);
                }
            }
        }
    }
}

/// <summary>
/// One preview row per stat type: attType picks the localized name, a nonzero displayGrade turns
/// the row into an unlock-grade notice, and sortValue orders the rows.
/// </summary>
public class ArtifactRefineTemplateVOWithAtt
{
    public int attType;
    public string attValueStr;
    public int displayGrade;
    public int sortValue;

    /// <summary>
    /// Maps a grade to its preformatted value text; the item shows keys 2 to 6.
    /// </summary>
    public Dictionary<int, string> artifactGradeValueList;

    public ArtifactRefineTemplateVOWithAtt(int attTypeTemp, int displayGradeTemp, int sortvalue)
    {
        attType = attTypeTemp;
        attValueStr = string.Empty;
        displayGrade = displayGradeTemp;
        sortValue = sortvalue;

        artifactGradeValueList = new Dictionary<int, string>();
    }

    #region 比较函数
    /// <summary>
    /// Orders rows by ascending sortValue. Equal values compare as 0, and List.Sort does not keep
    /// the order of equal items.
    /// </summary>
    public static int ArtifactRefineAttSortFunc(ArtifactRefineTemplateVOWithAtt artifactA, ArtifactRefineTemplateVOWithAtt artifactB)
    {
        return artifactA.sortValue.CompareTo(artifactB.sortValue);
    }
    #endregion
}
