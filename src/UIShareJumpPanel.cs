using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses UIShareFundItem on the same GameObject to show one share.
/// </summary>
public class UIShareJumpPanel : UIPanelCtrlBase
{
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
    }

    protected override void _OnClose()
    {
        base._OnClose();
    }

    /// <summary>
    /// The panel shows one share: the first of the prompted ones.
    /// </summary>
    public void init(List<Share> shares)
    {
        SetInfo(shares[0]);
    }

    public void SetInfo(Share share)
    {
        // Requires a UIShareFundItem component on this GameObject; without one, ctrl is null.
        var ctrl = gameObject.GetComponent<UIShareFundItem>();
        ctrl.SetData(share);
    }
}
