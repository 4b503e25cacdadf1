/*
 * Asks before buying missing copies and combining a soul, and remembers whether to ask again.
 */
using UnityEngine;
using FlagTemplateVODataCenterSpace;
using FlagCGMessageSpace;

public class ConfirmCompoundBeastSoulPanel : MonoBehaviour
{
    public UILabel compoundTip;
    public UIToggle compoundToggle;

    private BeastSoulData beastSoulData;

    public void OnOpenPanel(int buyPrice, BeastSoulData data)
    {
        gameObject.SetActive(true);
        beastSoulData = data;
        // The message names the material soul given by composeFlagID, coloured by its grade.
        FlagTemplateVO stuffVO = FlagTemplateVODataCenter.GetTemplateVO(beastSoulData.tmpl.composeFlagID,true);
        compoundTip.text = string.Format(StormLocalization.Get("CompoundBeastSoul_SecondConfirm"), buyPrice, string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(stuffVO.grade),StormLocalization.Get(stuffVO.flagNameID)));
        // The do-not-ask toggle starts unchecked on each open.
        compoundToggle.value = false;
    }

    public void OnClosePanel()
    {
        gameObject.SetActive(false);
    }
   
    public void OnCompoundConfirmDlgOkClicked()
    {
        CompoundBeastSoulPanel.instance.isCompound = true;
        FlagCGMessage.CG_Compose_Flag(beastSoulData.svrData.id,true);

        // A checked toggle turns the confirmation off for this role.
        CompoundBeastSoulPanel.IsShowSecondConfirm = !compoundToggle.value;
        OnClosePanel();
    }
}
