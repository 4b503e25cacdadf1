/*
 * Lists what splitting an artifact returns and sends the split request. On open it computes the
 * return items from the artifact's recorded enhance, advance and succinct costs, shows them in the
 * grid, and registers ReceiveSplitResult for split results; confirming sends the resolve message.
 * When a result flags success, a short delay later the panel shows a success tip, closes whichever
 * artifact panels are open, reopens the strengthen panel on the first remaining server artifact,
 * and closes itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One return entry: item ID, count and a type code.
/// </summary>
public class SplitResultItemInfo
{
    public int itemID;
    public long itemCount;
    public int itemType;// 1装备  2坐骑  3强化石  4进阶石  5精钢石 6附魔卷轴 7括性卷轴 8普通道具
}

public class UIArifactSplitResultPanel : UIPanelCtrlBase
{
    public UISuperGrid grid;

    public GameObject itemPrefab;

    public UILabel lblNotice;

    public GameObject splitEffectWord;

    public Transform splitEndPoint;

    ArtifactDataInfo defaultArtifact = null;

    List<SplitResultItemInfo> itemList = null;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        defaultArtifact = (ArtifactDataInfo)obj[0];

        SetResultItemList();
        lblNotice.text = StormLocalization.Get("ArtifactSplitResultShow");
        DynamicDataCenter.RequestData(EmDataType.Artifact_SplitOrInherit, ReceiveSplitResult);
    }

    void ReceiveSplitResult(params object[] obj)
    { 
        if (ArtifactDataCenter.isSplitArtifactSuccess == true)
        {
            // ReceiveSplitResult acts only on the shared success flag, which Delayshow clears
            // after use, so a later callback without a new success does nothing.
            StartCoroutine(Delayshow());
        }
    }

    IEnumerator Delayshow()
    {
        yield return new WaitForSeconds(0.1f);
        OnRefineSucced();
        ArtifactDataCenter.isSplitArtifactSuccess = false;
        if (UIArtifactBaptizePanel.instance != null && MUtils.IsActive(UIArtifactBaptizePanel.instance.transform))
        {
            UIArtifactBaptizePanel.instance.CloseClick();
        }
        if (UIArtifactStrongAndAdvancePanel.instance != null && MUtils.IsActive(UIArtifactStrongAndAdvancePanel.instance.transform))
        {
            UIArtifactStrongAndAdvancePanel.instance.CloseClick();
        }
        // Reopening with the first server artifact needs at least one artifact left after the
        // split; with none, only this panel closes.
        if ((ArtifactDataCenter.GetServerArtifactList()).Count > 0)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("ArtifactStrongerAndAdvancePanel", ArtifactDataCenter.GetServerArtifactList()[0]);
        }
        CloseClick();    
    }

    /// <summary>
    /// 显示分解成功的飘字
    /// </summary>
    public void OnRefineSucced()
    {
        GameObject go = GameObject.Instantiate(splitEffectWord) as GameObject;
        go.transform.parent = transform;
        go.transform.localScale = new Vector3(1f, 1f, 1f);
        UIEquipEnhanceSuccessTips upgradeSuccessEffect = go.GetComponent<UIEquipEnhanceSuccessTips>();
        upgradeSuccessEffect.ShowTips(StormLocalization.Get("Artifact_Split_Success"), splitEndPoint);
    }

    /// <summary>
    /// 页面关闭时移除回调
    /// </summary>
    protected override void _OnClose()
    {
        base._OnClose();

        // Unregistering here matches the registration in _OnOpen, so a closed panel stops reacting
        // to split results.
        DynamicDataCenter.RemoveCallBack(EmDataType.Artifact_SplitOrInherit, ReceiveSplitResult);
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    /// <param name="list"></param>
    void RefreshData(List<SplitResultItemInfo> list)
    {
        grid.SetInfoList(list, itemPrefab);

        // The callback is named by string, so renaming OnItemClick needs this string changed too.
        grid.SetCallBackFunction(gameObject, "OnItemClick");
    }

    /// <summary>
    /// 点击某个格子
    /// </summary>
    /// <param name="item"></param>
    void OnItemClick(UIArifactResultItem item)
    {
    }

    void SetResultItemList()
    {
        itemList = new List<SplitResultItemInfo>();

        if (defaultArtifact.artifactBagInfo.strengCost >= 0)
        {
            SplitResultItemInfo enhanceInfo = new SplitResultItemInfo();
            // The return count is (strengCost + artifactback) * artifactenhancereturn / 10000,
            // with the product cast to uint before a truncating division. For example, strengCost
            // 200, artifactback 0 and artifactenhancereturn 5000 give 100. A zero result adds no
            // entry.
            uint enhanceCount = (uint)((defaultArtifact.artifactBagInfo.strengCost + StaticDataCenter.GetConstVO().artifactback) *
            StaticDataCenter.GetConstVO().artifactenhancereturn) / 10000;
            enhanceInfo.itemID = StaticDataCenter.GetConstVO().artifactenhanceitemid;
            enhanceInfo.itemCount = (int)enhanceCount;
            enhanceInfo.itemType = 8;
            if (enhanceCount > 0)
            {
                itemList.Add(enhanceInfo);
            }
        }

        if (defaultArtifact.artifactBagInfo.advanceCost > 0)
        {
            SplitResultItemInfo advanceInfo = new SplitResultItemInfo();
            ArtifactGradeTemplateVO advanceGradeVO = new ArtifactGradeTemplateVO();
            // Above the template's basic grade, the item comes from the previous grade's template;
            // otherwise it comes from the current grade's.
            if (defaultArtifact.artifactBagInfo.artifactGrade > defaultArtifact.artifactTempVO.basicgrade)
            {
                advanceGradeVO = StaticDataCenter.GetArtifactGradeTemplateVO(defaultArtifact.artifactBagInfo.artifactGrade - 1);
            }
            else
            {
                advanceGradeVO = StaticDataCenter.GetArtifactGradeTemplateVO(defaultArtifact.artifactBagInfo.artifactGrade);
            }
           
            int advanceCount = defaultArtifact.artifactBagInfo.advanceCost * StaticDataCenter.GetConstVO().artifactenhancereturn / 10000;
            advanceInfo.itemID = advanceGradeVO.itmeID;
            advanceInfo.itemCount = advanceCount;
            advanceInfo.itemType = 8;

            // If the advance item is the same item as the first entry, its count is added there
            // instead of making a second cell; this merge runs even when advanceCount is 0.
            if (itemList.Count > 0 && itemList[0].itemID == advanceInfo.itemID)
            {
                itemList[0].itemCount += advanceCount;
            }
            else if (advanceCount > 0)
            {
                itemList.Add(advanceInfo);
            }
        }

        if (defaultArtifact.artifactBagInfo.succinctCost > 0)
        {
            SplitResultItemInfo succinctInfo = new SplitResultItemInfo();
            succinctInfo.itemID = StaticDataCenter.GetConstVO().artifactsuccinctitemid;
            // This uses the same scaling by 10000 as above, with the succinct return ratio; e.g.
            // cost 300 and ratio 2000 give 60.
            int succinctCount = defaultArtifact.artifactBagInfo.succinctCost * StaticDataCenter.GetConstVO().artifactsuccinctreturn / 10000;
            succinctInfo.itemCount = succinctCount;
            succinctInfo.itemType = 8;
            if (succinctCount > 0)
            {
                itemList.Add(succinctInfo);
            }
        }

        RefreshData(itemList);
    }

    public void OnConfirmClick()
    {
        // With no return items, the resolve message is not sent.
        if (itemList.Count > 0)
        {
            ArtifactCGMessage.CG_Resolve_Artifact(defaultArtifact.artifactBagInfo.artifactKey, true);
        }
    }
}
