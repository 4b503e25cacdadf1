/*
 * Challenge dialog for one PvP check wave. When opened it takes the wave's template from the first
 * panel argument and shows its localized description. The enter button records the wave ID and
 * sends the check-info request, and the other button opens the arena lineup panel.
 */
using UnityEngine;
 
public class FbChallengeUIpanel : UIPanelCtrlBase
{
    public UILabel lblWaveDes;

    private BattlePvPCheckTemplateVO battlePvPCheckData;

    protected override void _OnOpen(params object[] obj)
    {
        // The first argument must be a BattlePvPCheckTemplateVO. The cast throws on any other
        // type.
        SetInfo((BattlePvPCheckTemplateVO)obj[0]);
    }

    private void SetInfo(BattlePvPCheckTemplateVO tempdata)
    {
        battlePvPCheckData = tempdata;
        lblWaveDes.text = StormLocalization.Get(battlePvPCheckData.descPvPCheck);
    }

    public void OnEnterBtnClicked()
    {
        // Without a template set by _OnOpen, the enter button does nothing.
        if (battlePvPCheckData != null)
        {
            // The wave ID is stored in the battle data before the request is sent.
            BattleFieldDataCenter.CurPVPCheckWaveID = battlePvPCheckData.ID;
            
            WarCGMessage.CG_Pvp_CheckInfo(battlePvPCheckData.ID, true);
        }
    }

    public void OnBuZhengBtnClicked()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("ArenaLineUpPanel",new object[]{});
    }
}
