/*
 * Shows one refine material: a quality-coloured name, the icon, a quality frame, and "own / need"
 * text in red when short and green otherwise. The owned count comes from the data store that
 * matches the item kind. SetConsumeMaterialItemInfo returns whether the owned count meets the
 * need. Clicking opens MaterialOriginPanel with the stored id and kind.
 */
using UnityEngine;

/// <summary>
/// 用于显示一个饰品精炼材料的信息
/// </summary>
public class OrnamentRefineMaterialItem : MonoBehaviour
{
    public UIImageCtrl consumeMaterialIcon;
    public UISprite consumeMaterialGrade;
    public UILabel lblConsumeMatName;
    public UILabel lblConsumeMatNumber;

    [HideInInspector]
    public long ownNumber;
    private int itmeID;
    private int itemType;

    public bool SetConsumeMaterialItemInfo(int needNum, int rewardKind, int rewardId, OrnamentsInfo ornaServer) {
        itmeID = rewardId;
        itemType = rewardKind;
        CommonItemInfoBundle commItemBundle = MaterialOriginPanel.GetCommonItemInfo(rewardKind, rewardId, false);
        lblConsumeMatName.text = MUtils.GetHeroQualityColor(commItemBundle.grade) + commItemBundle.myName + "[-]";
        consumeMaterialIcon.SetImage(commItemBundle.iconID);
        consumeMaterialGrade.spriteName = MUtils.GetQualityBgName(commItemBundle.grade, commItemBundle.isGoldPurpleHero);
        // Kinds without a source of their own keep this 0.
        ownNumber = 0;
        switch ((EItemType)rewardKind) {
        case EItemType.Gold:
            ownNumber = RoleDataCenter.roleInfoData.roleResBean.gold;
            break;
        case EItemType.Diamond:
            ownNumber = RoleDataCenter.roleInfoData.roleResBean.diamond;
            break;
        case EItemType.NormalItem:
            ownNumber = BagDataCenter.GetItemNumByID(rewardId);
            break;
        case EItemType.EquipmentAndDebris:
            ownNumber = BagDataCenter.GetEquipNumById(rewardId);
            break;
        case EItemType.HeroDebris:
            ownNumber = HeroDataCenter.GetHeroDebrisCountByID(rewardId);
            break;
        case EItemType.GoodieBag:
            ownNumber = BagDataCenter.GetItemNumByID(rewardId);
            break;
        case EItemType.ExpItem:
            ownNumber = BagDataCenter.GetItemNumByID(rewardId);
            break;
        case EItemType.ornaments:
            ownNumber = OrnamentDataCenter.GetJingLianCaiLiaoCountByID(rewardId);
            // When the ornament being refined is unequipped and has level, refine level and exp
            // all at 0, one is taken off the counted copies. For example, 3 counted becomes 2. The
            // result is then clamped at 0.
            if (ornaServer.heroKey == 0 && ornaServer.lv == 0 && ornaServer.refinelv == 0 && ornaServer.exp == 0) {
                ownNumber--;
            }
            if (ownNumber < 0) {
                ownNumber = 0;
            }
            break;
        case EItemType.Artifact:
            ownNumber = ArtifactDataCenter.GetCanBeMaterialArtifactCountByID(rewardId);
            break;
        // These kinds leave the owned count at 0, so any need above 0 shows as short, for example
        // "0 / 10" in red.
        case EItemType.HeroExp:
        case EItemType.PlayerExp:
        case EItemType.Strength:
        case EItemType.Energy:
        case EItemType.Honor:
            break;
        default:
            break;
        }
        SetConsumeMatNum(ownNumber, needNum);
        // A need of 0 always counts as enough.
        return (ownNumber >= needNum);
    }

    public void SetConsumeMatNum(long ownNum, int needNum) {
        // For example, owning 3 and needing 5 gives "[ff0000]3[-] / 5", and owning 5 switches the
        // colour to green.
        if (ownNum < needNum) {
            lblConsumeMatNumber.text = string.Format("{0} / {1}", "[ff0000]" + ownNum + "[-]", needNum);
        } else {
            lblConsumeMatNumber.text = string.Format("{0} / {1}", "[00ff00]" + ownNum + "[-]", needNum);
        }
    }
    public void OnMaterialItemClicked() {
        UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", itmeID, itemType);
    }

}
