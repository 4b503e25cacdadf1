/*
 * Shows one button in a page strip, with its page number and whether it is the current page. A
 * click reads the page index from the button's GameObject name and lights only the sibling with
 * the same name. It then asks grabMinePanel to show that page as a 1-based number.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Mogo.Util;
using GameData;


public class SinglePageInfo : MonoBehaviour
{

    public UIEventListener ClickPage;

    public GameObject lightIcon;

    public GameObject darkIcon;

    public UILabel numLabel;

    public UIGrid grid;

    public GrabMinePanle grabMinePanel;

    public int currentdata;

    public void UpdataitemInfo(GameObject go,int i, int selNum)
    {
        go.name = i.ToString();
        numLabel.text = (i + 1).ToString();

        // selNum is 1-based while i is 0-based; a selNum of 0 is treated as the first page.
        int curNum = selNum == 0 ? 0 : selNum -1;
        bool isSel = i.Equals(curNum);
        SetStatusIcon(isSel);
        ClickPage.onClick = (g) =>
        {
            int index = 0;
            // The name set above is the 0-based index; a click on a button whose name is not a
            // number is ignored.
            if(!int.TryParse(g.name,out index))
            {
                return;
            }
            for (int j = 0; j < grid.transform.childCount; j++)
            {
                Transform childTranform = grid.GetChild(j);
                bool isLight = childTranform.name.Equals(g.name);

                childTranform.GetComponent<SinglePageInfo>().SetStatusIcon(isLight);
            }

            grabMinePanel.RefreshInfoByClickPageNum(index+1);
        };
    }

    public void SetStatusIcon(bool isLight)
    {
        lightIcon.SetActive(isLight);
        darkIcon.SetActive(!isLight);
    }
}
