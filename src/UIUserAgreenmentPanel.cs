/*
 * User agreement panel with a scroll view and two agreement grids and toggles.
 */
using UnityEngine;

public class UIUserAgreenmentPanel : UIPanelCtrlBase
{
    public UIButton btnOK;
    public UIPanel scrollViewPanel;
    public BoxCollider dragContentBoxCollider;
    public UIScrollView scrollView;
    public UISuperGrid gridLeft;
    public UISuperGrid gridRight;
    public GameObject objLeftAgreement;
    public GameObject objRightAgreement;
    public UIToggle toggleAgreenmentLeft;
    public UIToggle toggleAgreenmentRight;

    /// <summary>
    /// While active, the drag collider's vertical center follows the scroll panel's clip offset on
    /// every frame, so the drag area moves with the scrolled content. The X and Z values are kept.
    /// </summary>
    void Update()
    {
        if(gameObject.activeInHierarchy)
        dragContentBoxCollider.center = new Vector3(dragContentBoxCollider.center.x,
            scrollViewPanel.clipOffset.y,dragContentBoxCollider.center.z);
    }

    protected override void _OnOpen(params object[] obj)
    {
    }

    public void OnToggleValueChange()
    {
    }

    public void OnOkBtnClicked()
    {
    }
}
