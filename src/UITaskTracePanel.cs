/*
 * Keeps a task trace list. UpdataTaskTraceList refills the grid, and Awake stores the latest
 * instance in the static instance field.
 */
using UnityEngine;
using System.Collections.Generic;
public class UITaskTracePanel : MonoBehaviour {


    public UISuperGrid itemList;
    public GameObject listItemPrefab;


    public static UITaskTracePanel instance;

    void Awake()
    {
        instance = this;
    }
   
	public void UpdataTaskTraceList(List<UITaskInfoData> infoDatas){
        itemList.SetInfoList<UITaskInfoData>(infoDatas, listItemPrefab, false, false);
	}
	
}
