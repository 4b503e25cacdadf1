/*
 * Shows the first open argument, a string, in the help label; without one the label keeps its
 * text.
 */
using UnityEngine;

public class UIHelpPanel : UIPanelCtrlBase   
{

    public UILabel lblHelpInfo;

    protected override void _OnOpen(params object[] obj)
    {

        if (null != obj && obj.Length > 0)
        {
            lblHelpInfo.text = (string)obj[0];
        }      
    }
}
