using System.Collections.Generic;
using UnityEngine;
using Xunit;

// A tab bar tells the panel above it which tab was chosen, and a panel with a gate decides itself.
public class UITabCtrlTests
{
    public class TabOwner : MonoBehaviour
    {
        public List<int> selected = new List<int>();
        public bool allow;
        public UITabCtrl tabCtrl;

        void OnTabSelected(int index) { selected.Add(index); }

        void CheckTabCanSelected(int index)
        {
            if (allow) tabCtrl.SelectTab(index);
        }
    }

    private static UITabCtrl MakeTabs(out TabOwner owner, out GameObject cell1)
    {
        GameObject panel = new GameObject("Panel");
        owner = panel.AddComponent<TabOwner>();
        GameObject bar = new GameObject("Tabs");
        bar.transform.parent = panel.transform;
        GameObject cell0 = new GameObject("Tab0");
        cell1 = new GameObject("Tab1");
        cell0.transform.parent = bar.transform;
        cell1.transform.parent = bar.transform;
        bar.SetActive(false);
        UITabCtrl tabs = bar.AddComponent<UITabCtrl>();
        tabs.cellList = new List<GameObject> { cell0, cell1 };
        bar.SetActive(true);
        owner.tabCtrl = tabs;
        return tabs;
    }

    [Fact]
    public void SelectingATabTellsTheOwnerAndReSelectRepeatsIt()
    {
        TabOwner owner;
        GameObject cell1;
        UITabCtrl tabs = MakeTabs(out owner, out cell1);

        tabs.SelectTab(1);
        tabs.ReSelect();

        Assert.Equal(1, tabs._curSelect);
        Assert.Equal(new List<int> { 1, 1 }, owner.selected);
    }

    [Fact]
    public void AClickThroughAGateSelectsOnlyWhenTheOwnerAllows()
    {
        TabOwner owner;
        GameObject cell1;
        UITabCtrl tabs = MakeTabs(out owner, out cell1);
        tabs.checkFunctionName = "CheckTabCanSelected";

        owner.allow = false;
        UIEventListener.Get(cell1).onClick(cell1);
        Assert.Equal(-1, tabs._curSelect);
        Assert.Empty(owner.selected);

        owner.allow = true;
        UIEventListener.Get(cell1).onClick(cell1);
        Assert.Equal(1, tabs._curSelect);
        Assert.Equal(new List<int> { 1 }, owner.selected);
    }
}
