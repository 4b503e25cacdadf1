/*
 * Shows one material the player lacks: its icon, name, description and how many the player holds.
 * OpenAndSetData activates the panel and, when data is given, passes the numeric type and the data
 * object to SetConsumeMaterialItemInfo. That method casts the type to EItemType and the data to
 * the template class that type expects. Each item case reads the owned count from the data center
 * for its kind, fills the labels and sets the icon. The currency and experience cases fill nothing
 * but the count.
 */
using UnityEngine;

public class OrnamentRefiningMaterialNotEnoughPanel : UIPanelCtrlBase
{
    public UIImageCtrl itemCtrl;                                                 //材料图标
    public UILabel lblName;                                                     //材料名字
    public UILabel lblNum;                                                       //材料数量

    public UILabel lblDes;                                                      //材料描述

    public GameObject methodPrefab;                                              //获取途径
    public UISuperGrid gridMethod;

    [HideInInspector]
    public EItemType itemType;

    //data数据部分
    [HideInInspector]
    public ItemTemplateVO itemTmpVO;

    [HideInInspector]
    public EquipTemplateVO equipTmpVO;

    [HideInInspector]
    public HeroFragmentTemplateVO heroFragTmpVO;

    [HideInInspector]
    public OrnamentsTemplateVO ornamentTmpVO;

    [HideInInspector]
    private int itemCount;
    #region public method
    /// <summary>
    /// With null data the panel only becomes visible, and its labels keep whatever an earlier call
    /// left in them.
    /// </summary>
    public void OpenAndSetData(int type, object data = null)
    {
        gameObject.SetActive(true);
        if (data != null)
        {
            SetConsumeMaterialItemInfo(type, data);
        }
    }

    #endregion

    #region private method

    /// <summary>
    /// The data object must be the template class for the chosen case: ItemTemplateVO for normal
    /// items, gift bags and exp items, or else EquipTemplateVO, HeroFragmentTemplateVO or
    /// OrnamentsTemplateVO. Any other object makes the cast throw InvalidCastException.
    /// </summary>
    private void SetConsumeMaterialItemInfo(int type, object data)
    {
        // Reset so that types without a case body, such as Gold or Diamond, show 0 rather than the
        // previous material's count.
        itemCount = 0;
        itemType = (EItemType)type;
        switch (itemType)
        {
            case EItemType.Gold:
                break;
            case EItemType.Diamond:
                break;
            case EItemType.HeroExp:
                break;
            case EItemType.PlayerExp:
                break;
            case EItemType.Strength:
                break;
            case EItemType.Energy:
                break;
            case EItemType.NormalItem:
                itemTmpVO = (ItemTemplateVO)data;
                itemCount = BagDataCenter.GetItemNumByID(itemTmpVO.itmeID);
                lblName.text = StormLocalization.Get(itemTmpVO.nameID);
                lblDes.text = StormLocalization.Get(itemTmpVO.displayID);
                itemCtrl.SetImage(itemTmpVO.piture);
                break;
            case EItemType.EquipmentAndDebris:
                equipTmpVO = (EquipTemplateVO)data;
                itemCount = BagDataCenter.GetEquipNumById(equipTmpVO.equipID);
                // Equipment, hero fragment and ornament names are opened with a grade-based color
                // from MUtils.GetHeroQualityColor and closed by NGUI's [-] tag; plain items show
                // the bare localized name.
                lblName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(equipTmpVO.grade), StormLocalization.Get(equipTmpVO.nameID));
                lblDes.text = StormLocalization.Get(equipTmpVO.typeID);
                itemCtrl.SetImage(equipTmpVO.piture);
                break;
            case EItemType.HeroDebris:
                heroFragTmpVO = (HeroFragmentTemplateVO)data;
                itemCount = HeroDataCenter.GetHeroDebrisCountByID(heroFragTmpVO.heroID);
                lblName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(heroFragTmpVO.grade), StormLocalization.Get(heroFragTmpVO.nameID));
                lblDes.text = StormLocalization.Get(heroFragTmpVO.typeID);
                itemCtrl.SetImage(heroFragTmpVO.piture);
                break;
            case EItemType.GoodieBag:
                itemTmpVO = (ItemTemplateVO)data;
                itemCount = BagDataCenter.GetItemNumByID(itemTmpVO.itmeID);
                lblName.text = StormLocalization.Get(itemTmpVO.nameID);
                lblDes.text = StormLocalization.Get(itemTmpVO.displayID);
                itemCtrl.SetImage(itemTmpVO.piture);
                break;
            case EItemType.ExpItem:
                itemTmpVO = (ItemTemplateVO)data;
                itemCount = BagDataCenter.GetItemNumByID(itemTmpVO.itmeID);
                lblName.text = StormLocalization.Get(itemTmpVO.nameID);
                lblDes.text = StormLocalization.Get(itemTmpVO.displayID);
                itemCtrl.SetImage(itemTmpVO.piture);
                break;
            case EItemType.ornaments:
                ornamentTmpVO = (OrnamentsTemplateVO)data;
                // Ornament counts come from OrnamentDataCenter by ornamentsID rather than from
                // BagDataCenter.
                itemCount = OrnamentDataCenter.GetJingLianCaiLiaoCountByID(ornamentTmpVO.ornamentsID);
                lblName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(ornamentTmpVO.grade), StormLocalization.Get(ornamentTmpVO.nameID));
                lblDes.text = StormLocalization.Get(ornamentTmpVO.ornamentsTypeID);
                itemCtrl.SetImage(ornamentTmpVO.piture);
                break;
            default:
                break;
        }
        // Always written, even for cases that leave the name, description and icon from an earlier
        // call unchanged.
        lblNum.text = itemCount.ToString();
    }
    #endregion
}
