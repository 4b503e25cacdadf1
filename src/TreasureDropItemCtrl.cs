using UnityEngine;

/// <summary>
/// 抽奖预览时，掉落列表的Item子项控件
/// </summary>
public class TreasureDropItemCtrl : UISuperGridItemCtrl
{
    /// <summary>
    /// 名字显示
    /// </summary>
    public UILabel lblName;
    /// <summary>
    /// 数量显示
    /// </summary>
    public UILabel lblNum;
    /// <summary>
    /// 物品控件
    /// </summary>
    public UIIconCtrl itemCtrl;

    public TreasureDropItemData dropData;

    /// <summary>
    /// 设置Item的信息
    /// </summary>
    /// <param name="data"></param>
    public override void SetInfo(UISuperGridItemInfo data)
    {
        // A cast failure throws if the grid is given another data type; a null payload is handled
        // in SetUIInfo.
        dropData = (TreasureDropItemData)data.mDataBase;
        SetUIInfo();
    }
    /// <summary>
    /// 设置UI的显示信息
    /// </summary>
    private void SetUIInfo()
    {
        // The name is always cleared and never filled here; a null entry also leaves the icon and
        // count unchanged.
        lblName.text = string.Empty;
        if (dropData == null)
        {
            return;
        }        
        itemCtrl.SetInfoWithJudge((int)dropData.type, dropData.id);
       lblNum.text = dropData.itemWillGetNum.ToString();
    }
}
/// <summary>
/// 条目数据
/// </summary>
public class TreasureDropItemData
{
    /// <summary>
    /// 物品类型，以客户端约定为准
    /// </summary>
    public EItemType type;
    /// <summary>
    /// 物品ID
    /// </summary>
    public int id;
    /// <summary>
    /// 金钱数量
    /// </summary>
    public int moneyData;


    public ItemTemplateVO itemTmpVO;
    public EquipTemplateVO equipTmpVO;
    public HeroFragmentTemplateVO heroFragTmpVO;
    public OrnamentsTemplateVO ornamentTmpVO;

    /// <summary>
    /// 当前能获得的物品数量.当前不会大于库存剩余数量
    /// </summary>
    public int itemWillGetNum;
}
