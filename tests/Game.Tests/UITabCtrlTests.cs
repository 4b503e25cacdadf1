/*
 * Tests UITabCtrl on a cloned panel whose TabOwner records each index it is told was selected. The
 * first test selects tab 1 directly and then re-selects it. The second names the owner's gate
 * method on the tab bar and fires clicks on the second cell through UIEventListener. While the
 * gate refuses, that click selects nothing; once it allows, the owner's own SelectTab call selects
 * the tab. Each test builds its own objects, so the two share no state.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// A tab bar tells the panel above it which tab was chosen, and a panel with a gate decides itself.
public class UITabCtrlTests
{
    /// <summary>
    /// Its methods are private and nothing in the tests calls them, so only UITabCtrl can reach
    /// them, by name.
    /// </summary>
    public class TabOwner : MonoBehaviour
    {
        public List<int> selected = new List<int>();
        public bool allow;
        public UITabCtrl tabCtrl;

        void OnTabSelected(int index) { selected.Add(index); }

        void CheckTabCanSelected(int index)
        {
            // The gate selects by calling back into SelectTab; with allow false the click changes
            // nothing.
            if (allow) tabCtrl.SelectTab(index);
        }
    }

    // Built like a prefab: the clone's tab bar wakes with its cells already set.
    private static UITabCtrl MakeTabs(out TabOwner owner, out GameObject cell1)
    {
        GameObject panel = new GameObject("Panel");
        TabOwner templateOwner = panel.AddComponent<TabOwner>();
        GameObject bar = new GameObject("Tabs");
        bar.transform.parent = panel.transform;
        GameObject cell0 = new GameObject("Tab0");
        GameObject templateCell1 = new GameObject("Tab1");
        cell0.transform.parent = bar.transform;
        templateCell1.transform.parent = bar.transform;
        UITabCtrl templateTabs = bar.AddComponent<UITabCtrl>();
        templateTabs.cellList = new List<GameObject> { cell0, templateCell1 };
        templateOwner.tabCtrl = templateTabs;

        // Instantiate remaps references inside the copied hierarchy, so owner.tabCtrl and
        // cellList[1] point into the clone, not into the template.
        GameObject clone = (GameObject)Object.Instantiate(panel);
        owner = clone.GetComponent<TabOwner>();
        cell1 = owner.tabCtrl.cellList[1];
        return owner.tabCtrl;
    }

    [Fact]
    public void SelectingATabTellsTheOwnerAndReSelectRepeatsIt()
    {
        TabOwner owner;
        GameObject cell1;
        UITabCtrl tabs = MakeTabs(out owner, out cell1);

        tabs.SelectTab(1);
        // ReSelect reports the current index again, which is why the owner records 1 twice.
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
        // The gate is named after the clone woke and still takes effect, so the click handler
        // reads checkFunctionName when it fires.
        tabs.checkFunctionName = "CheckTabCanSelected";

        owner.allow = false;
        UIEventListener.Get(cell1).onClick(cell1);
        // -1 is the index before any tab has been selected.
        Assert.Equal(-1, tabs._curSelect);
        Assert.Empty(owner.selected);

        owner.allow = true;
        UIEventListener.Get(cell1).onClick(cell1);
        Assert.Equal(1, tabs._curSelect);
        Assert.Equal(new List<int> { 1 }, owner.selected);
    }
}
