/*
 * Grid item for one operation activity. It shows the activity name, picks the hot, chaozhi or
 * xianshi marker from isHot, and registers the activity id with a red point component when one is
 * attached. Selection is shown through the selected object.
 */
using UnityEngine;

public class UIOperationItem : UISuperGridItemCtrl
{
    //活动名称
    public UILabel title;
    //活动数据
    public OperationActiviyData operationData;
    //特效
    public GameObject selected, hot, chaozhi, xianshi;

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="data"></param>
    public override void SetInfo(UISuperGridItemInfo data)
    {
        // Every binding starts unselected; SetSelectedState turns the marker back on.
        selected.SetActive(false);

        //取到基类的数据
        operationData = data.mDataBase as OperationActiviyData;
        if (operationData != null)
        {
            // Without list data the item returns early and keeps the title and markers from its
            // previous binding.
            if (operationData.activityListData == null) return;
            title.text = operationData.activityListData.activityName;
            // The branches below override this for values 0 to 3.
            hot.SetActive(operationData.activityListData.isHot > 0);

            #region 活动处理

            //特殊活动样式
            #region isHot判断特殊活动不同样式
            if (operationData.activityListData.isHot == 0)
            {
                hot.SetActive(false);
                chaozhi.SetActive(false);
                xianshi.SetActive(false);
            }
            else if (operationData.activityListData.isHot == 1)
            {
                hot.SetActive(true);
                chaozhi.SetActive(false);
                xianshi.SetActive(false);
            }
            else if (operationData.activityListData.isHot == 2)
            {
                hot.SetActive(false);
                chaozhi.SetActive(true);
                xianshi.SetActive(false);
            } else if (operationData.activityListData.isHot == 3)
            {
                hot.SetActive(false);
                chaozhi.SetActive(false);
                xianshi.SetActive(true);
            }
            else
            {
                // Values outside 0 to 3 hide only hot; chaozhi and xianshi keep their earlier
                // state.
                hot.SetActive(false);
            }
#endregion
            //获取红点对象
            UIRedPointServerDetail go = base.gameObject.GetComponent<UIRedPointServerDetail>();
            //会有控件不需要红点
            if (go != null)
            {
                //获取下红点状态
                object[] obj = RedPointManager.GetInstance().eventDispatcher.GetData(go.eventkey);
                //注册红点详情
                go.SetDetail(operationData.activityListData.activityId, 0L, 0L, 0L, 0L);
                //处理红点
                go.HandleRedPoint(obj);
            }

            #endregion

        }

    }

    /// <summary>
    /// 重写item的选中监听
    /// </summary>
    /// <param name="tf"></param>
    public override void SetSelectedState(bool tf)
    {

        // The selected object follows the same state that is passed to the base selection.
        base.SetSelectedState(tf);
        selected.SetActive(tf);
    }


}
