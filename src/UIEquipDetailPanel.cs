/*
 * Detail panel that takes an EquipDataInfo as the first open argument. It hands the data to the
 * EquipDetailTab on the same object and then resets the scroll view.
 */
using UnityEngine;

public class UIEquipDetailPanel : UIPanelCtrlBase
{
    public UIScrollView scrollView;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        // The cast throws if the first argument is not an EquipDataInfo.
        EquipDataInfo data = (EquipDataInfo)obj[0];
        EquipDetailTab emTab = gameObject.GetComponent<EquipDetailTab>();
        emTab.RefreshDetail(data);
        scrollView.ResetPosition();
    }

    protected override void _OnClose()
    {
        base._OnClose();
    }

    public void OnClick()
    {
        CloseClick();
    }
}
