/*
 * Hosts the ornament strength and refine subpanels and switches between them. Awake publishes the
 * component in the static instance, which is cleared on destroy, so refine results can reach
 * OrnamentRefineUped. That method forwards them only while the refine subpanel is active. On open,
 * the arguments give the ornament and the tab. With no arguments, the first bag ornament excluding
 * exp items opens on the strength tab. Slides move to the next or previous ornament in whichever
 * subpanels are active.
 */
using UnityEngine;

public class OrnamentStrengthAndRefiningPanel : UIPanelCtrlBase
{

    public static OrnamentStrengthAndRefiningPanel instance;
    #region 引用
    public OrnamentRefiningPanel refiningPanel;
    public OrnamentStrengthPanel strengthPanel;
    #endregion

    private OrnamentDataInfo curShowData;  //当前选中饰品信息

    #region 生命周期
    private void Awake()
    {
        instance = this;
    }

    private void OnDestroy()
    {
        base.OnDestroy();
        instance = null;
    }

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        // A non-null argument array with fewer than two entries opens no subpanel; obj[1] must be
        // a boxed int.
        if (obj != null)
        {
            if (obj.Length >= 2)
            {
                curShowData = (OrnamentDataInfo)obj[0];
                OpenSelectedPanel((int)obj[1]);
            }
        }
        else
        {
            curShowData = OrnamentDataCenter.GetFirstShiPingsInBagExcludeExp();
            OpenSelectedPanel(0);
        }
    }

    /// <summary>
    /// Both subpanels are closed, which also unregisters the refine subpanel's data callback.
    /// </summary>
    protected override void _OnClose()
    {
        refiningPanel.ClosePanel();
        strengthPanel.ClosePanel();
    }
    #endregion

    #region 洗练成功刷新
    /// <summary>
    /// 饰品洗练升级成功
    /// </summary>
    public void OrnamentRefineUped(OrnamentsInfo oldData, OrnamentsInfo newData)
    {
        if (refiningPanel.gameObject.activeSelf)
        {
            refiningPanel.OrnamentRefineUped(oldData, newData);
        }
    }
    #endregion


    #region 方法
    //***打开选中的界面***
    public void OpenSelectedPanel(int selectedId)
    {
        // 0 selects strength; any other value selects refine.
        if (selectedId == 0)
        {
            OpenStrengthPanel(curShowData);
        }
        else
        {
            OpenRefiningPanel(curShowData);
        }
    }

    /// <summary>
    /// 打开饰品强化
    /// </summary>
    private void OpenStrengthPanel(OrnamentDataInfo data)
    {
        strengthPanel.OpenAndSetData(data);
        refiningPanel.ClosePanel();
    }
    /// <summary>
    /// 打开饰品洗练
    /// </summary>
    private void OpenRefiningPanel(OrnamentDataInfo data)
    {
        strengthPanel.ClosePanel();
        refiningPanel.OpenAndSetData(data);
    }

    /// <summary>
    /// 饰品滑动
    /// </summary>
    /// <param name="direction"></param>
    public void OnSlide(EmSlideDirection direction)
    {
        // A left slide advances and a right slide goes back, applied to each subpanel that is
        // active.
        if(direction == EmSlideDirection.left)
        {
            if(refiningPanel.gameObject.activeSelf)
            {
                refiningPanel.OnNextEquipBtnClicked();
            }
            if(strengthPanel.gameObject.activeSelf)
            {
                strengthPanel.OnNextEquipBtnClicked();
            }
        }
        else if(direction == EmSlideDirection.right)
        {
            if (refiningPanel.gameObject.activeSelf)
            {
                refiningPanel.OnPreEquipBtnClicked();
            }
            if (strengthPanel.gameObject.activeSelf)
            {
                strengthPanel.OnPreEquipBtnClicked();
            }
        }
    }
    #endregion
}
