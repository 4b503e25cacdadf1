/*
 * Shows one treasure entry in the lottery list. SetInfo fills the name and picture, then
 * ShowTreasureItemTimeData picks which free-status objects appear from the template's freeType and
 * the remaining free cooldown. Update counts that cooldown down in real time from the moment
 * TreasureDataCenter last refreshed the data, and asks for an update when it runs out.
 * SetSelectedState scales the entry and drives the selection particle, and OnClick passes the
 * control to a handler set by SetClickInfo. TreasureItemData sorts entries by template ID.
 */
using UnityEngine;

/// <summary>
///  抽奖界面的宝藏的Item列表子项控件
/// </summary>
public class TreasureItemCtrl : MonoBehaviour
{
    /*---------------Variable Declare-------------------*/

    public int itemIndex;
    /// <summary>
    /// When set, all three status objects are hidden and the Update countdown pauses.
    /// </summary>
    private bool isHideCD = false;
    public UILabel lblName;
    public UITextureCtrl imgCtrl;
    public bool selectedState = false;
    public TreasureItemData treasureItemData;

    public UIParticleEffect particleBg, particleSelected;

    public GameObject handleObject;
    public string clickFunctionName;

    /// <summary>
    /// This is the remaining free cooldown in milliseconds. Update counts only while it is
    /// positive, and -1 marks a finished countdown, so the update request goes out once.
    /// </summary>
    private long freeCDTime;

    public GameObject objFreeLabel, objConsumeCD, objTodayFreeTimes;
    public UILabel lblConsumeCD, lblTodayFreeTimes;

    public const int FREE_TYPE_DAILY_FREE = 1;
    public const int FREE_TYPE_CD_FREE = 2;
    /*---------------Function Decalare-------------------*/
    void Update()
    {
        if (gameObject.activeInHierarchy && !isHideCD && freeCDTime > 0 && treasureItemData != null)
        {
            float curTime = Time.realtimeSinceStartup;
            // Elapsed time is truncated to whole seconds before it is scaled. With freeCdTime
            // 60000 and 12.7 s elapsed, the result is 60000 - 12000 = 48000 ms.
            freeCDTime = treasureItemData.treasureInfo.freeCdTime - (long)(curTime - TreasureDataCenter.lastUpdateTreasureDataTimeLst[treasureItemData.treasureInfo.id]) * 1000;
            // The label shows whole seconds, so 48000 ms displays as 48.
            lblConsumeCD.text = MUtils.GetTimeString(freeCDTime / 1000);
            if (freeCDTime <= 0)
            {
                TreasureDataCenter.UpdateTreasureCDInfo(treasureItemData.treasureInfo.id);
                // -1 stops this branch until ShowTreasureItemTimeData reloads the value from new
                // data.
                freeCDTime = -1;
            }
        }
        
    }
    /// <summary>
    /// 设置点击相关信息
    /// </summary>
    /// <param name="handleObj">处理消息的对象</param>
    /// <param name="clickFuncName">点击回调函数</param>
    public void SetClickInfo(GameObject handleObj, string clickFuncName)
    {
        this.handleObject = handleObj;
        this.clickFunctionName = clickFuncName;
    }
    /// <summary>
    /// 设置子项信息
    /// </summary>
    /// <param name="data"></param>
    public void SetInfo(TreasureItemData data)
    {
        particleBg.Play();
        treasureItemData = data;
        lblName.text = StormLocalization.Get(treasureItemData.treasureTempVO.treasureName);
        if (imgCtrl != null)
        {
            imgCtrl.SetTexture(treasureItemData.treasureTempVO.picture);
        }
        ShowTreasureItemTimeData();
    }
    /// <summary>
    /// 设置CD的信息时是否显示
    /// </summary>
    /// <param name="isHideCDTime"></param>
    public void SetCDShowState(bool isHideCDTime = false)
    {
        isHideCD = isHideCDTime;
        ShowTreasureItemTimeData();
    }
    private void ShowTreasureItemTimeData()
    {
        if (isHideCD)
        {
            objFreeLabel.gameObject.SetActive(false);
            objConsumeCD.gameObject.SetActive(false);
            objTodayFreeTimes.gameObject.SetActive(false);
            return;
        }
        objFreeLabel.SetActive(false);
        // Reloading here restarts the Update countdown whenever the value in the data is positive.
        freeCDTime = treasureItemData.treasureInfo.freeCdTime;
        if (treasureItemData.treasureTempVO.freeType == FREE_TYPE_DAILY_FREE)
        {
            // With no cooldown left, the daily type shows leftTimes over freeNum, such as "2/5";
            // otherwise the cooldown label shows instead.
            if (treasureItemData.treasureInfo.freeCdTime <= 0)
            {
                objConsumeCD.SetActive(false);
                objTodayFreeTimes.gameObject.SetActive(true);
                lblTodayFreeTimes.text = string.Format("{0}/{1}", treasureItemData.treasureInfo.leftTimes, treasureItemData.treasureTempVO.freeNum);
            }
            else
            {
                objConsumeCD.SetActive(true);
                objTodayFreeTimes.gameObject.SetActive(false);
            }
        }
        else if (treasureItemData.treasureTempVO.freeType == 2)
        {
            if (treasureItemData.treasureInfo.freeCdTime <= 0)
            {
                objFreeLabel.SetActive(true);
                objConsumeCD.SetActive(false);
                objTodayFreeTimes.gameObject.SetActive(false);
            }
            else
            {
                objConsumeCD.SetActive(true);
                objTodayFreeTimes.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 设置子项的选中状态
    /// </summary>
    /// <param name="selected">选中状态</param>
    public void SetSelectedState(bool selected)
    {
        // The tween starts only on a real change. The scale snaps to the start value first, so the
        // 0.1 s tween runs between 1 and 1.12.
        if (selectedState != selected)
        {
            if (selected)
            {
                transform.localScale = Vector3.one;
                TweenScale.Begin(gameObject, 0.1f, new Vector3(1.12f, 1.12f, 1.12f));
            }
            else
            { 
                transform.localScale = new Vector3(1.12f, 1.12f, 1.12f);
                TweenScale.Begin(gameObject, 0.1f, Vector3.one);
            }
        }
        selectedState = selected;


        // The particle is handled outside the change check, so repeated calls with true play it
        // again.
        if (particleSelected.gameObject.activeSelf != selected)
        {
            particleSelected.gameObject.SetActive(selected);
        }
        if (selected)
        {
            particleSelected.Play();
        }
        else
        {
            particleSelected.Stop(false);
        }

    }
    /// <summary>
    /// 子项控件点击方法
    /// </summary>
    public void OnClick()
    {
        if (handleObject != null && clickFunctionName != null)
        {
            // With DontRequireReceiver, a handler that lacks the named method is skipped without
            // an error. The handler receives this control as its argument.
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
        }            
    }
}

/// <summary>
/// 抽奖Item子项数据结构
/// </summary>
public class TreasureItemData : System.IComparable
{
    /// <summary>
    /// 宝藏模板
    /// </summary>
    public LotteryTemplateVO treasureTempVO;
    /// <summary>
    /// 宝藏信息
    /// </summary>
    public LotteryInfo treasureInfo;

    /// <summary>
    /// 数据比较,基于宝藏模板的ID
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public int CompareTo(object obj)
    {
        TreasureItemData info = (TreasureItemData)obj;
        // Sorting a list of these orders it by ascending template ID. obj must be a
        // TreasureItemData, or the cast throws.
        return treasureTempVO.ID.CompareTo(info.treasureTempVO.ID);
    }
}
