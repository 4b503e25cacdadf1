/*
 * Opens the battle result panel from a war-end message passed as the first parameter, showing the
 * win sub-panel when msg.win is 1 and the lose sub-panel otherwise, then reports the result to the
 * beginners' guide with the current wave id.
 */
using UnityEngine;

public class FbJieSuanUIpanel : UIPanelCtrlBase
{
    public FbJieSuanWinUIPanel winPanel;
    public FbJieSuanLoseUIPanel losePanel;

    public GameObject BestSellObject;
    protected override void _OnOpen(params object[] obj)
    {
        // Hidden first so that an early return on bad parameters, or a loss, leaves it off; only a
        // win can show it.
        BestSellObject.SetActive(false);
        if (obj.Length == 0)
        {
            Debug.LogError("params error");
            return;
        }
        GC_War_End_Msg msg = (GC_War_End_Msg)obj[0];

        if (msg == null)
        {
            Debug.LogError("account data is null");
            return;
        }

        if (msg.win == 1)
        {
            winPanel.gameObject.SetActive(true);
            losePanel.gameObject.SetActive(false);
            winPanel.SetInfo(msg);
            BestSellObject.SetActive(ChargeDataCenter.IsFitToShowBestSellOpen());
        }
        else
        {
            winPanel.gameObject.SetActive(false);
            losePanel.gameObject.SetActive(true);
            losePanel.SetInfo(msg);
            //失败， 则 下一场要求修改为vip0
            BeginnersGuideLogic.BattleFailed((int)BeginnersGuideLogic.EmRestrictModule.LoseVip);
        }

        //新手引导检测
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.BattleAccount, Main.waveID);
    }

}
