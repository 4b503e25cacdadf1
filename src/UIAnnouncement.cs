/*
 * Shows the announcement panel: a list of titles and the body of the selected notice, with or
 * without a picture. _OnOpen parses one packed string into NoticeInfo records and sorts them by
 * index from high to low. It then fills list items, reusing or cloning the first one, and selects
 * the top item. _OnClose destroys the clones, so the next opening starts again from the single
 * template item.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One parsed notice; type 1 shows the hot icon in UIAnnouncementItem, and a textureID above 0
/// selects the picture layout.
/// </summary>
public class NoticeInfo
{
    public string title = string.Empty;
    public string info = string.Empty;
    public int index = 0;
    public int type = 0;
    public int textureID = 0;
}

public class UIAnnouncement : UIPanelCtrlBase 
{
    public UIGrid announcementGrid;
    public UIScrollView announcementScrollview;

    public UIScrollView scrollviewWithTexture;
    public UIScrollView scrollviewNoTexture;

    public UITextureCtrl textureImage;
    public UILabel textWithTexture;
    public UILabel textNoTexture;

    /// <summary>
    /// Element 0 is the template item from the scene, and every other element is a clone made in
    /// _OnOpen, so the list must never be empty.
    /// </summary>
    public List<UIAnnouncementItem> itemList = new List<UIAnnouncementItem>();

    private UIAnnouncementItem selectedItem;

	override protected void _OnOpen(params object[] obj)
	{
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.OpenAnnouncement);

        // Notices are separated by '|' and fields by '&', as title&info&index&type with an
        // optional textureID. Records with fewer than four fields are skipped, and a non-numeric
        // number field makes int.Parse throw.
        string[] noticeStrList = ((string)obj[0]).Split('|');
        List<NoticeInfo> noticeList = new List<NoticeInfo>();
        for (int i = 0; i < noticeStrList.Length; i++)
        {
            string[] noticeStrItem = noticeStrList[i].Split('&');

            if (noticeStrItem.Length >= 4)
            {
                NoticeInfo noticeInfo = new NoticeInfo();
                noticeInfo.title = noticeStrItem[0];
                noticeInfo.info = noticeStrItem[1];
                noticeInfo.index = int.Parse(noticeStrItem[2]);
                noticeInfo.type = int.Parse(noticeStrItem[3]);
                if (noticeStrItem.Length >= 5)
                {
                    noticeInfo.textureID = int.Parse(noticeStrItem[4]);
                }
                noticeList.Add(noticeInfo);
            }
        }
        // Bubble sort by index, descending; only strictly smaller neighbours swap, so equal
        // indexes keep their input order. Example: indexes 1, 3, 2 end as 3, 2, 1.
        for (int i = 0; i < noticeList.Count; i++)
        {
            for (int j = 0; j < noticeList.Count - 1 - i; j++)
            {
                if (noticeList[j].index < noticeList[j + 1].index)
                {
                    NoticeInfo noticeInfo = noticeList[j + 1];
                    noticeList[j + 1] = noticeList[j];
                    noticeList[j] = noticeInfo;
                }
            }
        }

        for (int i = 0; i < noticeList.Count; i++)
        {
            UIAnnouncementItem item = null;
            if (i >= itemList.Count)
            {
                item = UnityEngine.Object.Instantiate(itemList[0]) as UIAnnouncementItem;
                item.name += i.ToString();

                item.transform.parent = announcementGrid.transform;
                item.transform.localScale = Vector3.one;
                itemList.Add(item);
            }
            else
            {
                item = itemList[i];
            }
            item.gameObject.SetActive(true);
            item.SetItemData(noticeList[i]);
        }
        for (int i = noticeList.Count; i < itemList.Count; i++)
        {
            itemList[i].gameObject.SetActive(false);
        }
        // With no notices, passing null hides both text panes and the picture.
        if (noticeList.Count > 0)
        {
            OnItemClicked(itemList[0]);
        }
        else
        {
            OnItemClicked(null);
        }
        announcementGrid.Reposition();
        announcementScrollview.ResetPosition();

    }

    protected override void _OnClose()
    {
        if (Main.GetInstance() != null)
        {
            Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.CloseAnnouncement);
        }
        // Starts at 1 so the template item survives; its selection mark is cleared before the list
        // is rebuilt around it.
        for (int i = 1; i < itemList.Count; i++)
        {
            UnityEngine.Object.Destroy(itemList[i].gameObject);
        }

        UIAnnouncementItem item = itemList[0];
        item.Select(false);

        itemList.Clear();
        itemList.Add(item);
        
        selectedItem = null;
    }

    public void OnItemClicked(UIAnnouncementItem item)
    {
        NoticeInfo noticeInfo = null;
        if (item != null)
        {
            noticeInfo = item.noticeData;
        }
        if (selectedItem != null)
        {
            selectedItem.Select(false);
        }
        selectedItem = item;
        if (selectedItem != null)
        {
            selectedItem.Select(true);
        }

        UITexture utexture = textureImage.GetComponent<UITexture>();
        // A null notice hides everything. A textureID above 0 uses the pane with the picture,
        // otherwise the text-only pane is used, and each shown pane is scrolled back to its start.
        if (noticeInfo == null)
        {
            utexture.alpha = 0;
            scrollviewNoTexture.gameObject.SetActive(false);
            scrollviewWithTexture.gameObject.SetActive(false);
        }
        else if (noticeInfo.textureID > 0)
        {
            utexture.alpha = 1;
            scrollviewNoTexture.gameObject.SetActive(false);
            scrollviewWithTexture.gameObject.SetActive(true);

            textureImage.SetTexture(noticeInfo.textureID);
            textWithTexture.text = noticeInfo.info;
            scrollviewWithTexture.ResetPosition();
        }
        else
        {
            utexture.alpha = 0;

            scrollviewNoTexture.gameObject.SetActive(true);
            scrollviewWithTexture.gameObject.SetActive(false);
            textNoTexture.text = noticeInfo.info;
            scrollviewNoTexture.ResetPosition();
        }
    }


}
