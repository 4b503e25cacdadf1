using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// 页签控制: a row of tab cells. Clicking a cell selects its index; selecting sends
/// OnTabSelected(int index) to the owner (target, or the nearest parent that has that method).
/// When checkFunctionName is set, a click is sent there instead, and the owner calls SelectTab
/// itself once it allows the tab.
/// </summary>
public class UITabCtrl : MonoBehaviour
{
    /// <summary>
    /// 页签, in index order
    /// </summary>
    public List<GameObject> cellList = new List<GameObject>();

    /// <summary>
    /// 页面, in index order (optional): the selected tab's page is shown and the others hidden
    /// before the owner is told
    /// </summary>
    public List<GameObject> pageList = new List<GameObject>();

    /// <summary>
    /// 接收消息的对象
    /// </summary>
    public GameObject target;

    public string functionName = "OnTabSelected";

    /// <summary>
    /// 点击检查(可选), e.g. "CheckTabCanSelected"
    /// </summary>
    public string checkFunctionName;

    /// <summary>
    /// 当前选中, -1 before the first selection
    /// </summary>
    public int _curSelect = -1;

    void Awake()
    {
        for (int i = 0; i < cellList.Count; i++)
        {
            if (cellList[i] != null)
            {
                UIEventListener.Get(cellList[i]).onClick += OnCellClick;
            }
        }
    }

    private void OnCellClick(GameObject go)
    {
        int index = cellList.IndexOf(go);
        if (index < 0)
            return;

        if (!string.IsNullOrEmpty(checkFunctionName))
        {
            GameObject owner = GetTarget(checkFunctionName);
            if (owner != null)
            {
                owner.SendMessage(checkFunctionName, index, SendMessageOptions.DontRequireReceiver);
                return;
            }
        }
        SelectTab(index);
    }

    /// <summary>
    /// Selects the tab and tells the owner, even when it is already selected.
    /// </summary>
    public void SelectTab(int index)
    {
        _curSelect = index;
        for (int i = 0; i < pageList.Count; i++)
        {
            if (pageList[i] != null)
                pageList[i].SetActive(i == index);
        }
        GameObject owner = GetTarget(functionName);
        if (owner != null)
        {
            owner.SendMessage(functionName, index, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Selects the current tab again, so the owner refreshes it.
    /// </summary>
    public void ReSelect()
    {
        if (_curSelect >= 0)
        {
            SelectTab(_curSelect);
        }
    }

    private GameObject GetTarget(string method)
    {
        if (target != null)
            return target;

        for (Transform t = transform; t != null; t = t.parent)
        {
            foreach (MonoBehaviour mb in t.GetComponents<MonoBehaviour>())
            {
                if (mb != null && mb != this
                    && mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)
                {
                    return t.gameObject;
                }
            }
        }
        return null;
    }
}
