/*
 * Fills one row of a dynamic list with a single text line for a fate entry: the fate name, an
 * attribute name and a percent bonus. Each part is wrapped in colour tags chosen from the light or
 * dark set depending on hasGot. The row gets the whole List<FateItemData> and an index from the
 * list base class. A wrong list type or an out-of-range index is logged. Entries without a
 * template are skipped silently, leaving the label unchanged.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Games.LogicObj;
using Games.Asset;

public class FateSimpleItemCtrl : UIDynamicListItemCtrlBase
{
    /// <summary>
    /// The colour strings are inserted inside square brackets as colour tags, so they must be in
    /// the form the label's markup expects.
    /// </summary>
    public string fateNameDarkColor;
    public string attNameDarkColor;
    public string attValueDarkColor;
    public string fateNameLightColor;
    public string attNameLightColor;
    public string attValueLightColor;
    public UILabel textLabel;

    #region UIDynamicListItemCtrlBase Members

    public override void SetData(int dataIndex, object _dataList)
    {
        List<FateItemData> dataList = _dataList as List<FateItemData>;
        if (dataList == null)
        {
            Debug.LogError("dataList is null");
            return;
        }

        if (dataIndex < 0 || dataIndex >= dataList.Count)
        {
            Debug.LogError("dataIndex is out of range");
            return;
        }

        FateItemData data = dataList[dataIndex];
        if (data.fateTmpl == null)
        {
            return;
        }

        string fateNameColor = string.Empty;
        string attValueColor = string.Empty;
        string attNameColor = string.Empty;
        if (data.hasGot)
        {
            fateNameColor = fateNameLightColor;
            attNameColor = attNameLightColor;
            attValueColor = attValueLightColor;
        }
        else
        {
            fateNameColor = fateNameDarkColor;
            attNameColor = attNameDarkColor;
            attValueColor = attValueDarkColor;
        }

        int attId = 0;
        int attValue = 0;
        // The first attribute is used when its id is positive, otherwise the second, even if that
        // one is also 0.
        if (data.fateTmpl.attribute1 > 0)
        {
            attId = data.fateTmpl.attribute1;
            attValue = data.fateTmpl.attributeNum1;
        }
        else
        {
            attId = data.fateTmpl.attribute2;
            attValue = data.fateTmpl.attributeNum2;
        }

        // The value is divided as an integer by 100 and any fraction is lost. For example, 1550
        // shows as "+15%" and 99 shows as "+0%".
        textLabel.text = string.Format("[{0}]{1}:[-]  [{2}]{3}[-] [{4}]+{5}%[-]",
                                        fateNameColor,
                                  StormLocalization.Get(data.fateTmpl.storyNameID),
                                  attNameColor,
                                  HeroDataCenter.GetFateAttributeName((EmFateAttributes)attId),
                                  attValueColor,
                                  attValue / 100);
    }

    #endregion
}
