/*
 * A chooser overlay for the inheritance panel. Open shows a grid of candidate artifact items and
 * hides the panel's property group; Close hides the overlay, restores that group and empties the
 * grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIArtifactEquipChoose : MonoBehaviour {

    public UISuperGrid grid;
    public GameObject euqipPerfab;
    public UILabel promptLabel;
    public UIArtifactInheritancePanel artifactInheritancePanel;
    private int maxNum = 0;
    private List<ItemInfo> equipList;
    public void Open( List<ItemInfo> equipList )
    {
        gameObject.SetActive(true);
        artifactInheritancePanel.ArtifactPropsGroupClose();
        this.equipList = equipList;
        RefreshData( equipList, euqipPerfab );

    }

    public void Close()
    {
        gameObject.SetActive(false);
        artifactInheritancePanel.ArtifactPropsGroupOpen();
        this.grid.ClearObjList();
    }


    /// <summary>
    /// A null or empty list leaves the grid cleared and shows the prompt label instead.
    /// </summary>
    private void RefreshData(List< ItemInfo > list, GameObject perfab)
    {
        grid.ClearObjList();
        if (list == null || list.Count == 0)
        {
            promptLabel.gameObject.SetActive(true);
            return;
        }
        promptLabel.gameObject.SetActive(false);
        grid.SetInfoList(list, perfab, false,true);
    }

}
