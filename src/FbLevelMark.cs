/*
 * Holds a chapter's wave marks and puts them on or takes them off the shared FbLevelMap. Open does
 * nothing unless FbLevelMap.instance exists. It activates this object, loads the map background,
 * links the items and lays out the road points. Close hides this object and unlinks the items.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

[ExecuteInEditMode]
public class FbLevelMark : MonoBehaviour
{
    public int chapterID;
    public FbLevelItemMark[] itemMarks;
    public GuideMountPointCtrl[] guideMountPoints;

    /// <summary>
    /// PathUtil.InitPath must run first, because it fills the pathLengthList that the loop reads.
    /// </summary>
    private void CreateRoadPoints()
    {
        PathUtil.InitPath(this.itemMarks);
        for (int j = 1; j < this.itemMarks.Length; j++)
        {
            FbLevelNormalItem item = this.itemMarks[j].item;
            int count = item.roadPointsList.Count;
            float x = item.transform.lossyScale.x;
            float segmentLength = PathUtil.pathLengthList[j] - PathUtil.pathLengthList[j - 1];
            for (int i = 0; i < count; i++)
            {
                // Spreads item j's road points evenly along the segment from mark j-1, keeping a
                // margin of 20 × scale at each end. For a 200-unit segment, scale 1 and 3 points,
                // the usable span is 160 and t is 60, 100 and 140.
                float t = 20f * x + (i + 1) * (segmentLength - 40f * x) / ((float) (count + 1));
                Vector3 pathPosition = PathUtil.GetPathPosition(j - 1, t);
                item.roadPointsList[i].transform.position = pathPosition;
            }
        }
    }

    /// <summary>
    /// Unlike Open, this does not check FbLevelMap.instance, so it assumes the map still exists.
    /// </summary>
    public void Close()
    {
        base.gameObject.SetActive(false);
        FbLevelMap.instance.ClearLinkMark();
        foreach (FbLevelItemMark mark in this.itemMarks)
        {
            mark.item = null;
        }
    }

    public void EnableGuideMountPoints(bool bEnable)
    {
        foreach (GuideMountPointCtrl ctrl in this.guideMountPoints)
        {
            ctrl.enabled = bEnable;
        }
    }

    public void Open(bool isElite, bool isNightmare)
    {
        if (FbLevelMap.instance != null)
        {
            base.gameObject.SetActive(true);
            FbLevelMap.instance.InitNewLevel(this.chapterID, isElite, isNightmare);
            FbLevelMap.instance.LinkItemMark(this.itemMarks);
            this.CreateRoadPoints();
        }
    }
}
