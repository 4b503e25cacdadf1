/*
 * Builds the horizontal strip of page items for an area, one SinglePageInfo per page counted by
 * GetMinePageCount, and scrolls the strip so the given page is in view. The left and right buttons
 * scroll the view and are tinted grey when the strip is at that border. Drag callbacks from the
 * scroll view update the same two border flags. GrabMinePanle calls SetPageInfo on open and on
 * each area change.
 */
using UnityEngine;
using static StaticDataCenter;

public class MinePageContainer : MonoBehaviour
{
    public GrabMinePanle grabMinePanel;
    public UIScrollView scrollview;

    public UIGrid grid;

    public GameObject itemPrefab;

    public UIEventListener LeftBtn;
    public UIEventListener RightBtn;
    public UISprite LeftBtnUsp;
    public UISprite RightBtnUsp;


    private int scrollCount = 0;
    private int MaxCount = 0;

    private bool IsAtLeftBorder = false;
    private bool IsAtRightBorder = false;

    private Color defaultColor = Color.white;
    /// <summary>
    /// An opaque grey tint marks an unavailable arrow; it does not use transparency.
    /// </summary>
    private Color halfColor = new Color(0.46f, 0.5f, 0.46f, 1f);

    /// <summary>
    /// Past page CompareNum the strip is shifted. At or below AllShowNum items the strip is centred
    /// and the right arrow starts disabled.
    /// </summary>
    private int CompareNum = 3;
    private int AllShowNum = 5;

    private void Start()
    {
        RegistEvent();
    }

    public void SetPageInfo(GrabMineDataCenter.MineAreaType gm, int pageNum)
    {
        MaxCount = StaticDataCenter.GetMinePageCount((int)gm);
        InitialStatus(pageNum);
    }

    private void RegistEvent()
    {
        LeftBtn.onClick = MoveHander;
        RightBtn.onClick = MoveHander;

        scrollview.onDragMovingToTheEnd = onDragMovingToTheEnd;
        scrollview.onDragStarted = onDragStarted;
    }

    /// <summary>
    /// Clears both border flags when a drag starts. After 0.2 seconds RestoreStatus re-lights each
    /// arrow whose border was not reported again by onDragMovingToTheEnd in the meantime.
    /// </summary>
    void onDragStarted()
    {
        IsAtRightBorder = false;
        IsAtLeftBorder = false;

        Invoke("RestoreStatus", 0.2f);
    }
    void RestoreStatus()
    {
        if (!IsAtLeftBorder)
        {
            SetUspColor(LeftBtnUsp, true);
        }
        if (!IsAtRightBorder)
        {
            SetUspColor(RightBtnUsp, true);
        }
    }

    void onDragMovingToTheEnd(bool isRight)
    {
        if (isRight)
        {
            IsAtRightBorder = true;
            SetUspColor(LeftBtnUsp, true);
            SetUspColor(RightBtnUsp, false);
        }
        else
        {
            IsAtLeftBorder = true;
            SetUspColor(LeftBtnUsp, false);
            SetUspColor(RightBtnUsp, true);
        }
    }

    private void MoveHander(GameObject go)
    {
        // "prepage" scrolls by -2 and re-lights the right arrow. Any other button scrolls by 2 and
        // re-lights the left one. A button already at its own border does nothing.
        if (go.name.Equals("prepage"))
        {
            if (IsAtLeftBorder)
            {
                return;
            }

            scrollview.Scroll(-2f);
            SetUspColor(RightBtnUsp, true);
            IsAtRightBorder = false;
        }
        else
        {
            if (IsAtRightBorder)
            {
                return;
            }
            scrollview.Scroll(2f);
            SetUspColor(LeftBtnUsp, true);
            IsAtLeftBorder = false;
        }
    }

    private void InitialStatus(int pageNum)
    {
        int childCount = grid.transform.childCount;

        for (int i = childCount - 1; i >= 0; i--)
        {
            // Destroy only takes effect at frame end, so the old items are detached first to keep
            // them out of this frame's repositioning.
            Transform child = grid.transform.GetChild(i);
            child.parent = null;
            Destroy(child.gameObject);
        }
        grid.Reposition();
        scrollview.ResetPosition();

        // Items are named by their index, 0 to MaxCount-1, and each item gets its index and the
        // requested page.
        for (int i = 0; i < MaxCount; i++)
        {
            GameObject go = Instantiate(itemPrefab);
            go.SetActive(true);
            go.transform.parent = grid.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            go.name = i.ToString();
            go.GetComponent<SinglePageInfo>().UpdataitemInfo(go, i, pageNum);
        }

        if (MaxCount <= AllShowNum)
        {
            scrollview.contentPivot = UIWidget.Pivot.Center;
            SetUspColor(RightBtnUsp, false);
            IsAtRightBorder = true;

        }
        else
        {
            scrollview.contentPivot = UIWidget.Pivot.TopLeft;
            SetUspColor(RightBtnUsp, true);
            IsAtRightBorder = false;
        }

        grid.Reposition();
        scrollview.ResetPosition();

        // For example, with MaxCount 10 the rightborder is 8. Page 5 moves the content by -(5-3)
        // cells. Page 9 is clamped to 8, moves by -5 cells and disables the right arrow. Page 3 or
        // less, or 5 or fewer items, leave the strip at its start with the left arrow disabled.
        if (pageNum > CompareNum && MaxCount > AllShowNum)
        {
            int rightborder = MaxCount - CompareNum + 1;
            int temppageNum = pageNum;

            if (pageNum >= rightborder)
            {
                SetUspColor(RightBtnUsp, false);
                IsAtRightBorder = true;
                temppageNum = rightborder;
            }
            else
            {
                SetUspColor(RightBtnUsp, true);
                IsAtRightBorder = false;
            }

            float moveDis = -1 * (temppageNum - CompareNum) * grid.cellWidth;
            scrollview.MoveRelative(new Vector3(moveDis, 0f, 0f));
            SetUspColor(LeftBtnUsp, true);
            IsAtLeftBorder = false;
        }
        else
        {
            SetUspColor(LeftBtnUsp, false);
            IsAtLeftBorder = true;
        }
    }


    private void ResetScrollviewPosition()
    {

    }


    private void SetUspColor(UISprite usp, bool isactive)
    {
        if (isactive)
        {
            usp.color = defaultColor;

        }
        else
        {
            usp.color = halfColor;
        }
    }
}
