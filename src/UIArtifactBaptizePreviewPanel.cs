/*
 * Fills the refinement preview grid for one artifact template id. It reads the template's four
 * succinct ids and keeps every refine template whose succinctId is among them. These are merged
 * into one ArtifactRefineTemplateVOWithAtt per attribute type, holding one preformatted value per
 * grade. The rows are then sorted by their displaylist value and handed to the grid with the row
 * prefab.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
public class UIArtifactBaptizePreviewPanel : UIPanelCtrlBase
{
    public UISuperGrid gridSuccient;
    public GameObject prefabSuccient;
    protected override void _OnOpen(params object[] obj)
    {
        // The first open argument must be a boxed int artifact id, as sent by the refinement
        // panel's preview button.
        SetArtifactSuccientPreviewInfo((int)obj[0]);
    }

    void SetArtifactSuccientPreviewInfo(int artifactID)
    {
        ArtifactTemplateVO temp = ArtifactTemplateVODataCenter.GetTemplateVO(artifactID, true);
        Dictionary<int, ArtifactRefineTemplateVOWithAtt> infoDic = new Dictionary<int, ArtifactRefineTemplateVOWithAtt>();
        List<ArtifactRefineTemplateVO> templateList = new List<ArtifactRefineTemplateVO>();

        // The ids are only tested with Contains, so an id listed twice does not add any template
        // twice.
        List<int> succientIDList = new List<int>();

        succientIDList.Add(temp.succinctId1);
        succientIDList.Add(temp.succinctId2);
        succientIDList.Add(temp.succinctId3);
        succientIDList.Add(temp.succinctId4);

        // Scans the whole refine template array once; its order decides which value is kept when
        // two templates share a type and grade.
        foreach (ArtifactRefineTemplateVO item in ArtifactRefineTemplateVODataCenter.instance.array)
        {
            if (succientIDList.Contains(item.succinctId))
            {
                templateList.Add(item);
            }
        }

        ArtifactRefineTemplateVOWithAtt withAttTemp = null;

        foreach (ArtifactRefineTemplateVO item in templateList)
        {
            withAttTemp = null;

            // A template with a nonzero display value always makes a new row, so if its stat type
            // is already in the dictionary, it replaces the earlier row at the end of the loop.
            if (item.display != 0)
            {
                // The template's displaylist becomes the row's sortValue.
                withAttTemp = new ArtifactRefineTemplateVOWithAtt(item.attributeType, item.display, item.displaylist);
                // For display rows, types 1, 2, 3, 10, 106 and 104 get no value text, and 105
                // shows the top limit divided by 10. Any other type shows the limit divided by 100
                // with %, so 1250 gives "12.5%".
                if (item.attributeType == 1 ||
                    item.attributeType == 2 ||
                    item.attributeType == 3 ||
                    item.attributeType == 10 ||
                    item.attributeType == 106 ||
                    item.attributeType == 104)
                {
                    withAttTemp.attValueStr = string.Empty;
                }
                else if (item.attributeType == 105)
                {
                    withAttTemp.attValueStr = (item.attributetoplimit / 10).ToString();
                }
                else
                {
                    withAttTemp.attValueStr = (item.attributetoplimit / 100f).ToString() + "%";
                }
            }
            else if (!infoDic.ContainsKey(item.attributeType))
            {
                // The first non-display template of a type creates the row and stores the value
                // for its grade.
                withAttTemp = new ArtifactRefineTemplateVOWithAtt(item.attributeType, item.display, item.displaylist);

                if (item.attributeType == 1 ||
                    item.attributeType == 2 ||
                    item.attributeType == 3 ||
                    item.attributeType == 10)
                {
                    // Formats match the display rows, except that types 1, 2, 3 and 10 store the
                    // raw top limit here.
                    withAttTemp.artifactGradeValueList.Add(item.attributeGrade, item.attributetoplimit.ToString());
                }
                else if (item.attributeType == 106 ||
                    item.attributeType == 104)
                {
                    withAttTemp.artifactGradeValueList.Add(item.attributeGrade, string.Empty);
                }
                else if (item.attributeType == 105)
                {
                    withAttTemp.artifactGradeValueList.Add(item.attributeGrade, (item.attributetoplimit / 10).ToString());
                }
                else//百分比值
                {
                    withAttTemp.artifactGradeValueList.Add(item.attributeGrade, (item.attributetoplimit / 100.0f).ToString() + "%");
                }
            }
            else if (!infoDic[item.attributeType].artifactGradeValueList.ContainsKey(item.attributeGrade))
            {
                // Later templates of a type already in the dictionary add their grade only if it
                // is absent, so the first value seen for a grade is kept. They write into the
                // existing row, so withAttTemp stays null.
                if (item.attributeType == 1 ||
                    item.attributeType == 2 ||
                    item.attributeType == 3 ||
                    item.attributeType == 10)
                {
                    infoDic[item.attributeType].artifactGradeValueList.Add(item.attributeGrade, item.attributetoplimit.ToString());
                }
                else if (item.attributeType == 106 ||
                    item.attributeType == 104)
                {
                    infoDic[item.attributeType].artifactGradeValueList.Add(item.attributeGrade, string.Empty);
                }
                else if (item.attributeType == 105)
                {
                    infoDic[item.attributeType].artifactGradeValueList.Add(item.attributeGrade, (item.attributetoplimit / 10).ToString());
                }
                else
                {
                    infoDic[item.attributeType].artifactGradeValueList.Add(item.attributeGrade, (item.attributetoplimit / 100.0f).ToString() + "%");
                }
            }
            // The indexer adds a new type or overwrites an existing one, and only rows created in
            // this pass are written.
            if (withAttTemp != null)
            {
                infoDic[item.attributeType] = withAttTemp;
            }
         }

        List<ArtifactRefineTemplateVOWithAtt> dataList = new List<ArtifactRefineTemplateVOWithAtt>();
        // The dictionary's enumeration order is not relied on; the sort below sets the final
        // order.
        foreach (ArtifactRefineTemplateVOWithAtt item in infoDic.Values)
        {
            dataList.Add(item);
        }

        dataList.Sort(ArtifactRefineTemplateVOWithAtt.ArtifactRefineAttSortFunc);

        gridSuccient.SetInfoList<ArtifactRefineTemplateVOWithAtt>(dataList, prefabSuccient, false, true);
    }
}
