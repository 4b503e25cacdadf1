/*
 * Fills an artifact level-up result dialog with icons and quality backgrounds for the old and new
 * state, then up to four rows of attribute values: before, after, and the gain. SetData is the
 * entry point; it takes the icon from the old artifact's template and passes both data objects to
 * SetArtifactUpAttData, which reads the two level templates and packs the rows. The dialog hides
 * itself through OnClick.
 */
using UnityEngine;

public class ArtifactUpLevelSucessDlg : MonoBehaviour
{
    public UIImageCtrl upFromEquipImage;        // 左边装备图
    public UIImageCtrl upToEquipImage;

    public UISprite upFromEquipQualityBg;       // 左边装备品质
    public UISprite upToEquipQualityBg;         // 右边装备品质

    public UILabel markName1;
    public UILabel markNameNum1;

    public UILabel markName2;
    public UILabel markNameNum2;

    public UILabel markName3;
    public UILabel markNameNum3;

    public UILabel markName4;
    public UILabel markNameNum4;

    public UILabel markNameNext1;
    public UILabel markNameNextNum1;

    public UILabel markNameNext2;
    public UILabel markNameNextNum2;

    public UILabel markNameNext3;
    public UILabel markNameNextNum3;

    public UILabel markNameNext4;
    public UILabel markNameNextNum4;

    public UILabel markNameAddNum1;
    public UILabel markNameAddNum2;
    public UILabel markNameAddNum3;
    public UILabel markNameAddNum4;

    /// <summary>
    /// 设置文本显示
    /// </summary>
    public void SetData(ArtifactData oldData, ArtifactData newData)
    {
        ArtifactTemplateVO oldTempVO = ArtifactTemplateVODataCenter.GetTemplateVO(oldData.artifactId);
        upFromEquipImage.SetImage(oldTempVO.Icon);
        upToEquipImage.SetImage(oldTempVO.Icon);

        // Each side's quality background is picked from its own grade, so the two differ when the
        // grade changed.
        upFromEquipQualityBg.spriteName = MUtils.GetQualityBgName(oldData.artifactGrade, false);
        upToEquipQualityBg.spriteName = MUtils.GetQualityBgName(newData.artifactGrade, false);


        SetArtifactUpAttData(oldData, newData);
    }

    /// <summary>
    /// 设置属性加成
    /// </summary>
    public void SetArtifactUpAttData(ArtifactData oldData, ArtifactData newData)
    {
        // The level template key combines grade and level as grade * 100 + lv, e.g. grade 3 at
        // level 7 gives 307; old and new data are looked up separately.
        ArtifactLevelTemplateVO oldTempVO = ArtifactLevelTemplateVODataCenter.GetTemplateVO(oldData.artifactGrade * 100 + oldData.lv);
        ArtifactLevelTemplateVO newTempVO = ArtifactLevelTemplateVODataCenter.GetTemplateVO(newData.artifactGrade * 100 + newData.lv);

        // The three value arrays are parallel: indexes 0 to 3 hold attack, hp, armor and
        // magicResistance in that order, so one index picks the same attribute in each.
        int[] temVOList = new int[]{ oldTempVO.attack,
          oldTempVO.hp,oldTempVO.armor,oldTempVO.magicResistance};

        int[] temNewVOList = new int[]{ newTempVO.attack,
          newTempVO.hp,newTempVO.armor,newTempVO.magicResistance};
        //所有加强的属性值
        int[] temAddVOList = new int[]{ newTempVO.attack - oldTempVO.attack,
          newTempVO.hp - oldTempVO.hp,
          newTempVO.armor - oldTempVO.armor,
          newTempVO.magicResistance - oldTempVO.magicResistance};

        // Localization keys for the row captions, matched to the value arrays by index, so both
        // lists must be reordered together.
        string[] markNameList = new string[]{"EquipRefineType1",
"EquipRefineType3",
"EquipRefineType2",
"EquipRefineType10"};
        // All name and value labels are cleared first because the loop below finds the next free
        // row by testing for an empty name label.
        markName1.text = string.Empty;
        markNameNum1.text = string.Empty;

        markNameNext1.text = string.Empty;
        markNameNextNum1.text = string.Empty;

        markName2.text = string.Empty;
        markNameNum2.text = string.Empty;

        markNameNext2.text = string.Empty;
        markNameNextNum2.text = string.Empty;

        markName3.text = string.Empty;
        markNameNum3.text = string.Empty;

        markNameNext3.text = string.Empty;
        markNameNextNum3.text = string.Empty;

        markName4.text = string.Empty;
        markNameNum4.text = string.Empty;

        markNameNext4.text = string.Empty;
        markNameNextNum4.text = string.Empty;


        // Rows are filled top-down with only the attributes whose old value is non-zero, so zeros
        // leave no gap. For example, with old values attack 0, hp 50, armor 10 and magicResistance
        // 0, row 1 shows hp, row 2 shows armor, and rows 3 and 4 stay blank. An attribute that is
        // zero before and non-zero after is not shown.
        for (int i = 0; i < temVOList.Length; i++)
        {
            if (temVOList[i] != 0)
            {
                // A filled name label always holds the caption plus ':', so it is never empty
                // again and the row stays taken for the rest of the loop.
                if (markName1.text == string.Empty)
                {
                    markName1.text = StormLocalization.Get(markNameList[i]) + ":";
                    markNameNum1.text = temVOList[i].ToString();

                    // The after-level-up pair is shown only when the new value is non-zero, and
                    // the gain only when it differs from zero.
                    if (temNewVOList[i] != 0)
                    {
                        markNameNext1.text = StormLocalization.Get(markNameList[i]) + ":";
                        markNameNextNum1.text = temNewVOList[i].ToString();
                    }

                    if (temAddVOList[i] != 0)
                    {
                        markNameAddNum1.text = "+" + temAddVOList[i].ToString();
                    }
                    continue;
                }
                if (markName2.text == string.Empty)
                {
                    markName2.text = StormLocalization.Get(markNameList[i]) + ":";
                    markNameNum2.text = temVOList[i].ToString();

                    if (temNewVOList[i] != 0)
                    {
                        markNameNext2.text = StormLocalization.Get(markNameList[i]) + ":";
                        markNameNextNum2.text = temNewVOList[i].ToString();
                    }
                    if (temAddVOList[i] != 0)
                    {
                        markNameAddNum2.text = "+" + temAddVOList[i].ToString();
                    }
                    continue;
                }
                if (markName3.text == string.Empty)
                {
                    markName3.text = StormLocalization.Get(markNameList[i]) + ":";
                    markNameNum3.text = temVOList[i].ToString();

                    if (temNewVOList[i] != 0)
                    {
                        markNameNext3.text = StormLocalization.Get(markNameList[i]) + ":";
                        markNameNextNum3.text = temNewVOList[i].ToString();
                    }

                    if (temAddVOList[i] != 0)
                    {
                        markNameAddNum3.text = "+" + temAddVOList[i].ToString();
                    }
                    continue;
                }

                // With four attributes and four rows, a free row always exists for each non-zero
                // attribute.
                if (markName4.text == string.Empty)
                {
                    markName4.text = StormLocalization.Get(markNameList[i]) + ":";
                    markNameNum4.text = temVOList[i].ToString();

                    if (temNewVOList[i] != 0)
                    {
                        markNameNext4.text = StormLocalization.Get(markNameList[i]) + ":";
                        markNameNextNum4.text = temNewVOList[i].ToString();
                    }

                    if (temAddVOList[i] != 0)
                    {
                        markNameAddNum4.text = "+" + temAddVOList[i].ToString();
                    }
                    continue;
                }
            }
        }
    }

    public void OnClick()
    {
        // Hiding the object dismisses the dialog; UIArtifactAdvanceSuccessPanel activates it again
        // at the end of its sequence.
        gameObject.SetActive(false);
    }
}
