/*
 * Base sub-view that OnOpen shows and OnClose hides; subclasses may override both.
 */
using UnityEngine;

public class UISubView : MonoBehaviour
{
    public virtual void OnOpen(UIPanelCtrlBase parentPanel, params object[] obj)
    {
        gameObject.SetActive(true);
    }

    public virtual void OnClose()
    {
        gameObject.SetActive(false);
    }
}
