/*
 * Bind-account prompt: opening it sets LoginManager.everOpendBindAccountPanel. The bind button
 * sets isBindAccountIng, opens BindAccountRegistpanel and closes this panel. The other button only
 * closes it.
 */
using UnityEngine;

public class UIBindAccountPanel : UIPanelCtrlBase
{
    protected override void _OnOpen(params object[] obj)
    {
        LoginManager.everOpendBindAccountPanel = true;
    }

    public void OnBindAccountClicked()
    {
        LoginManager.isBindAccountIng = true;
        UIPanelManagerGlobal.GetInstance().OpenPanel("BindAccountRegistpanel");
        CloseClick();
    }

    public void OnNotBindClicked()
    {
        CloseClick();
    }
}
