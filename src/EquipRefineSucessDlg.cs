/*
 * Success dialog for an equipment refine. SetData looks up the item by key, shows its icon and
 * quality background on both sides, and shows the refine level minus one against the refine level
 * itself. SetData then fills in the refine attribute's value at those two levels. OnClick hides
 * the dialog.
 */
using UnityEngine;

public class EquipRefineSucessDlg : MonoBehaviour
{
    public UIImageCtrl upFromEquipImage;
    public UIImageCtrl upToEquipImage;
    public UISprite upFromEquipQualityBg;
    public UISprite upToEquipQualityBg;
    public UILabel upFromEquipStar;
    public UILabel upToEquipStar;
    public UILabel lblProperty;
    public UILabel lblNow;
    public UILabel lblNext;

    public void SetData(EquipRefineInfo oldData)
    {
        // The stored refine level is read as the new level, so the "from" side is that level minus
        // one.
        EquipTemplateVO curEquipTemplateVO = BagDataCenter.GetEquipByKey(oldData.equipFinishSuccinct.key).equipTemplateVO;

        upFromEquipImage.SetImage(curEquipTemplateVO.piture);
        upToEquipImage.SetImage(curEquipTemplateVO.piture);
        upFromEquipQualityBg.spriteName = MUtils.GetQualityBgName(curEquipTemplateVO.grade, curEquipTemplateVO.isGold == 1);
        upToEquipQualityBg.spriteName = MUtils.GetQualityBgName(curEquipTemplateVO.grade, curEquipTemplateVO.isGold == 1);
        upFromEquipStar.text = (BagDataCenter.GetEquipRefineLev(oldData.equipFinishSuccinct.key) - 1).ToString();
        upToEquipStar.text = (BagDataCenter.GetEquipRefineLev(oldData.equipFinishSuccinct.key)).ToString();

        SetUpPropertyAttData(curEquipTemplateVO, oldData);
    }

    void SetUpPropertyAttData(EquipTemplateVO equipTmp, EquipRefineInfo equipData)
    {
        advanceTemplateVO vo = StaticDataCenter.GetAdvanceTemplateVO(equipTmp.equipID, BagDataCenter.GetEquipRefineLev(equipData.equipFinishSuccinct.key) - 1);
        advanceTemplateVO voNext = StaticDataCenter.GetAdvanceTemplateVO(equipTmp.equipID, BagDataCenter.GetEquipRefineLev(equipData.equipFinishSuccinct.key));

        // The attribute type comes from the previous level's template, then from the current
        // level's template, and is 0 if neither exists.
        int vloueType = vo != null ? vo.succinct : voNext != null ? voNext.succinct : 0;

        lblProperty.text = StormLocalization.Get("EquipRefineType" + vloueType.ToString()) + "：";
        // Template values are divided by 100 before "%" is added, so 1250 shows "12.5%". A missing
        // template shows "0%".
        lblNow.text = vo != null ? (vo.value / 100f).ToString() + "%" : "0%";
        lblNext.text = voNext != null ? (voNext.value / 100f).ToString() + "%" : "0%";
    }

    public void OnClick()
    {
        gameObject.SetActive(false);
    }
}
