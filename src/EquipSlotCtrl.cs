using UnityEngine;

/// <summary>
/// 英雄身上的一个装备位: shows what the hero wears at slotPosition (an EmEquipPosition value:
/// equipment, ornament or, at 8, the artifact) and sends OnEquipSlotClicked(this) to handleObj when
/// clicked. An empty slot shows the empty frame.
/// </summary>
public class EquipSlotCtrl : MonoBehaviour
{
    public UIIconCtrl iconCtrl;

    /// <summary>
    /// 点击消息的接收者
    /// </summary>
    public GameObject handleObj;

    /// <summary>
    /// 装备位置(EmEquipPosition)
    /// </summary>
    public int slotPosition;

    public EquipDataInfo equipmentData;
    public OrnamentDataInfo ornamentData;
    public ArtifactDataInfo artifactData;

    private void Clear(int position)
    {
        slotPosition = position;
        equipmentData = null;
        ornamentData = null;
        artifactData = null;
    }

    public void SetEquipWithBagInfo(EquipDataInfo data, int position)
    {
        Clear(position);
        equipmentData = data;
        if (data == null)
            iconCtrl.SetNone();
        else
            iconCtrl.SetEquipWithOutName(data);
    }

    public void SetEquipWithBagInfo(OrnamentDataInfo data, int position)
    {
        Clear(position);
        ornamentData = data;
        if (data == null)
            iconCtrl.SetNone();
        else
            iconCtrl.SetOrnamentWithOutName(data);
    }

    public void SetEquipWithBagInfo(ArtifactDataInfo data, int position)
    {
        Clear(position);
        artifactData = data;
        if (data == null)
            iconCtrl.SetNone();
        else
            iconCtrl.SetInfoWithJudge(null, -1, data.artifactTempVO.Icon, data.artifactBagInfo.artifactGrade);
    }

    /// <summary>
    /// Another player's hero: only the template is known (type 1 equipment, 2 ornament, 3 artifact).
    /// </summary>
    public void SetEquipWithClubInfo(HeroEquipInfo info, int position)
    {
        Clear(position);
        if (info == null)
        {
            iconCtrl.SetNone();
            return;
        }

        int itemType = (int)EItemType.EquipmentAndDebris;
        if (info.type == 2)
            itemType = (int)EItemType.ornaments;
        else if (info.type == 3)
            itemType = (int)EItemType.Artifact;
        iconCtrl.SetInfoWithJudge(itemType, info.templateId);
    }

    public void SetEquipWithSvrInfo(HeroEquipInfo info, int position)
    {
        SetEquipWithClubInfo(info, position);
    }

    void OnClick()
    {
        if (handleObj != null)
        {
            handleObj.SendMessage("OnEquipSlotClicked", this, SendMessageOptions.DontRequireReceiver);
        }
    }
}
