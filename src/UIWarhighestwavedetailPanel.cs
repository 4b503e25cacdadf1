/*
 * Declares two public string fields and a private EnterWave method with an empty body.
 */
using UnityEngine;

public class UIWarhighestwavedetailPanel : UIPanelCtrlBase
{
    public string modelTipsLabel;

    public string levelName;

    private void EnterWave()
    {
    }
}
