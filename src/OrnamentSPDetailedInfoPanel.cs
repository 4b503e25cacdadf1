/*
 * Shows a detail card for an ornament template passed as the first open argument: icon,
 * quality-colored name, type description and up to three base attributes. SetInfo looks up a
 * second template whose id is the given ornamentsID divided by 100. It lists the non-zero attack,
 * hp, hit, crit, dodge and tenacity values of that second template, not of the one passed in.
 */
using UnityEngine;

public class OrnamentSPDetailedInfoPanel : UIPanelCtrlBase
{
    #region 属性
    public UIIconCtrl icon;                                     //材料图标
    public UILabel lblName;                                     //材料名字
    public UILabel lblDes;                                      //材料描述

    public UILabel lblAddProperty1;
    public UILabel lblAddValue1;
    public UILabel lblAddProperty2;
    public UILabel lblAddValue2;
    public UILabel lblAddProperty3;
    public UILabel lblAddValue3;

    public OrnamentsTemplateVO ornamentData;
    #endregion

    #region 方法
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        // Nothing is drawn when no argument is given or the first one is null; the cast throws if
        // it is another type.
        if (obj != null && obj.Length > 0)
        {
            ornamentData = (OrnamentsTemplateVO)obj[0];
            if (ornamentData != null)
            { 
                SetInfo(ornamentData);
            }
        }
    }

    public void SetInfo(OrnamentsTemplateVO ornamentTemp)
    {
        icon.SetInfoWithJudge(null, 0, ornamentTemp.piture, ornamentTemp.grade);

        lblName.text = MUtils.GetItemQualityColor(ornamentTemp.grade) + StormLocalization.Get(ornamentTemp.nameID) + "[-]";
        lblDes.text = StormLocalization.Get(ornamentTemp.ornamentsTypeID);

        // Integer division drops the last two digits of the id, e.g. 30512 gives 305. If no
        // template has that id, no attributes are listed.
        OrnamentsTemplateVO baseSPTemp = OrnamentsTemplateVODataCenter.GetTemplateVO(ornamentTemp.ornamentsID / 100);

        lblAddProperty1.text = string.Empty;
        lblAddValue1.text = string.Empty;

        lblAddProperty2.text = string.Empty;
        lblAddValue2.text = string.Empty;

        lblAddProperty3.text = string.Empty;
        lblAddValue3.text = string.Empty;

        if (baseSPTemp != null)
        {  
            // The first two entries are shown as flat values and the rest as percentages, which
            // the i > 1 checks below rely on.
            int[] baseAttList = new int[] { baseSPTemp.attack, baseSPTemp.hp, baseSPTemp.hit, baseSPTemp.crit, baseSPTemp.dodge, baseSPTemp.tenacity };
            string[] attTypeStr = new string[] { "EquipRefineType1", "EquipRefineType3", "EquipRefineType7","EquipRefineType4", "EquipRefineType6","EquipRefineType5","EquipRefineType8","EquipRefineType9"};
            for (int i = 0; i < baseAttList.Length; i++)
            {
                if (baseAttList[i] != 0)
                {
                    // Rows are filled in order, starting with the first empty property label; a
                    // fourth non-zero attribute is not shown.
                    if (lblAddProperty1.text == string.Empty)
                    {
                        lblAddProperty1.text = StormLocalization.Get(attTypeStr[i]) + ":";
                        if (i > 1){                            
                            // Integer division by 100 drops the remainder before the percent sign,
                            // so 1550 shows as 15%.
                            lblAddValue1.text = (baseAttList[i] / 100).ToString()+"%";
                        }else
                        {
                            lblAddValue1.text = baseAttList[i].ToString();
                        }
                    }
                    else if (lblAddProperty2.text == string.Empty)
                    {
                        lblAddProperty2.text = StormLocalization.Get(attTypeStr[i]) + ":";
                        if(i > 1) {                            
                            lblAddValue2.text = (baseAttList[i] / 100).ToString()+"%";
                        }else{
                            lblAddValue2.text = baseAttList[i].ToString();
                        }
                    }
                    else if (lblAddProperty3.text == string.Empty)
                    {
                        lblAddProperty3.text = StormLocalization.Get(attTypeStr[i]) + ":";
                        if (i > 1){                            
                            lblAddValue3.text = (baseAttList[i] / 100).ToString()+"%";
                        }else
                        {
                            lblAddValue3.text = baseAttList[i].ToString();
                        }
                    }
                }
            }
        }
    }
    #endregion
}
