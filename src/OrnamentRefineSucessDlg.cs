/*
 * Fills and dismisses the dialog shown after an ornament refine succeeds. SetData takes the
 * ornament's record from before and after the refine. Both icons and both quality backgrounds come
 * from the template of the old record's item id, while the two star labels show the old and new
 * refine levels. The attribute rows are then built from the old record alone: the current column
 * uses the old refine level and the next column uses the level after it, so together they show the
 * change the refine produced. Clicking the dialog hides it.
 */
using UnityEngine;

/// <summary>
/// 饰品洗练及斗转星移成功界面
/// </summary>
public class OrnamentRefineSucessDlg : MonoBehaviour {
    #region 引用
    public UIImageCtrl upFromOrnamentImage;                    //洗练成功界面的洗练前的饰品图标
    public UIImageCtrl upToOrnamentImage;                      //洗练成功界面的洗练后的饰品图标

    public UISprite upFromOrnamentQualityBg;                   //洗练成功界面的洗练前的饰品品阶底
    public UISprite upToOrnamentQualityBg;                     //洗练成功界面的洗练后的饰品品阶底

    public UILabel upFromOrnamentStar;                        //洗练成功界面的洗练前的饰品洗练等级
    public UILabel upToOrnamentStar;                          //洗练成功界面的洗练后的饰品洗练等级

    public UILabel lblProperty1;                                //属性名
    public UILabel lbl1Now;                                     //属性当前值
    public UILabel lbl1Next;                                    //属性下一洗练值
    public UILabel lblProperty2;                                
    public UILabel lbl2Now;                                     
    public UILabel lbl2Next;   
    public UILabel lblProperty3;
    public UILabel lbl3Now;
    public UILabel lbl3Next;


    public NumberEffect upgrodeToPower;
    #endregion

    #region 方法
    /// <summary>
    /// 设置洗练前后的饰品信息
    /// </summary>
    /// <param name="oldData"></param>
    /// <param name="newData"></param>
    public void SetData(OrnamentsInfo oldData, OrnamentsInfo newData)
    {
        // Only the old record's item id is looked up, so both sides show the same artwork and
        // quality background.
        OrnamentsTemplateVO templateVO = OrnamentsTemplateVODataCenter.GetTemplateVO(oldData.itemId);
        upFromOrnamentImage.SetImage(templateVO.piture);
        upToOrnamentImage.SetImage(templateVO.piture);

        upFromOrnamentQualityBg.spriteName = MUtils.GetQualityBgName(templateVO.grade, templateVO.isGold == 1);
        upToOrnamentQualityBg.spriteName = MUtils.GetQualityBgName(templateVO.grade, templateVO.isGold == 1);

        upFromOrnamentStar.text = oldData.refinelv.ToString();
        upToOrnamentStar.text = newData.refinelv.ToString();

        SetUpPropertyAttData(oldData);
    }
    #endregion

    #region 属性刷新
    /// <summary>
    /// Works only from the record passed in. Its refine level gives the current values, and the
    /// following level gives the next values while that level is still under the grade's cap.
    /// </summary>
    private void SetUpPropertyAttData(OrnamentsInfo oldData)
    {
        // All nine labels are cleared first because the loop below picks the first row whose
        // current-value label is empty; text left from an earlier call would otherwise shift rows
        // or block them.
        lblProperty1.text = string.Empty;
        lbl1Now.text = string.Empty;
        lbl1Next.text = string.Empty;
        lblProperty2.text = string.Empty;
        lbl2Now.text = string.Empty;
        lbl2Next.text = string.Empty;
        lblProperty3.text = string.Empty;
        lbl3Now.text = string.Empty;
        lbl3Next.text = string.Empty;

        OrnamentsTemplateVO ornamentsVO = OrnamentsTemplateVODataCenter.GetTemplateVO(oldData.itemId);
        OrnamentsInfo ornamentInfo = oldData;

        OrnamentsRefineTemplateVO RefineAttNow = StaticDataCenter.GetOrnamentsRefineTemplateVO(ornamentsVO.ornamentsID, ornamentInfo.refinelv);
        OrnamentsRefineTemplateVO RefineAttNext = null;
        // Grade 3 is capped at bluerefiningLimit and every other grade at refiningLimit. At or
        // above the cap no next template is read, so the next array stays all zero.
        int finalRefingLev = ornamentsVO.grade == 3 ? StaticDataCenter.GetConstVO().bluerefiningLimit : StaticDataCenter.GetConstVO().refiningLimit;
        if (ornamentInfo.refinelv < finalRefingLev)
        {
            RefineAttNext = StaticDataCenter.GetOrnamentsRefineTemplateVO(ornamentsVO.ornamentsID, ornamentInfo.refinelv + 1);
        }

        // A missing template leaves its array at zero, and zero entries are skipped below, so a
        // null current template produces no rows at all.
        int[] nowAttList = new int[8];
        if (RefineAttNow != null)
        {
            nowAttList[0] = RefineAttNow.attackUp2;
            nowAttList[1] = RefineAttNow.hpUp2;
            nowAttList[2] = RefineAttNow.hitUp2;
            nowAttList[3] = RefineAttNow.critUp2;
            nowAttList[4] = RefineAttNow.dodgeUp2;
            nowAttList[5] = RefineAttNow.tenacityup2;
            nowAttList[6] = RefineAttNow.blockUp2;
            nowAttList[7] = RefineAttNow.stormUp2;
        }

        int[] nextAttList = new int[8];
        if (RefineAttNext != null)
        {
            nextAttList[0] = RefineAttNext.attackUp2;
            nextAttList[1] = RefineAttNext.hpUp2;
            nextAttList[2] = RefineAttNext.hitUp2;
            nextAttList[3] = RefineAttNext.critUp2;
            nextAttList[4] = RefineAttNext.dodgeUp2;
            nextAttList[5] = RefineAttNext.tenacityup2;
            nextAttList[6] = RefineAttNext.blockUp2;
            nextAttList[7] = RefineAttNext.stormUp2;
        }
       
        // Each key's position matches the attribute at the same index in the two arrays, so
        // reordering one requires reordering the other.
        string[] attTypeStr = new string[] { "EquipRefineType1", "EquipRefineType3", "EquipRefineType7","EquipRefineType4", "EquipRefineType6","EquipRefineType5","EquipRefineType8","EquipRefineType9"};
        for (int i = 0; i < nowAttList.Length; i++)
        {
            // Only non-zero current values get a row. The first three in array order fill rows 1
            // to 3, and any further ones are not shown.
            if (nowAttList[i] != 0)
            {
                if (string.IsNullOrEmpty(lbl1Now.text))
                {
                    lblProperty1.text = StormLocalization.Get(attTypeStr[i]) + ":";
                    // The value is divided by 100 and given a percent sign, so 250 shows as 2.5%.
                    lbl1Now.text = (nowAttList[i]/100f).ToString() + "%";
                    // When the next value is zero, as at the cap, the next column repeats the
                    // current text.
                    lbl1Next.text = nextAttList[i] == 0 ? lbl1Now.text : (nextAttList[i] / 100f).ToString() + "%";
                }
                else if (string.IsNullOrEmpty(lbl2Now.text))
                {
                    lblProperty2.text = StormLocalization.Get(attTypeStr[i]) + ":";
                    lbl2Now.text = (nowAttList[i]/100f).ToString() + "%";
                    lbl2Next.text = nextAttList[i] == 0 ? lbl2Now.text : (nextAttList[i]/100f).ToString() + "%";
                }
                else if(string.IsNullOrEmpty(lbl3Now.text))
                {
                    lblProperty3.text = StormLocalization.Get(attTypeStr[i]) + ":";
                    lbl3Now.text = (nowAttList[i] / 100f).ToString() + "%";
                    lbl3Next.text = nextAttList[i] == 0 ? lbl3Now.text : (nextAttList[i] / 100f).ToString() + "%";
                }
            }
        }
    }
    #endregion

    #region 事件
    /// <summary>
    /// Only the dialog's own game object is hidden; the next SetData call rewrites its labels and
    /// images.
    /// </summary>
    public void OnClick()
    {
        gameObject.SetActive(false);
    }
    #endregion
}
