/*
 * One title row in the announcement list: it shows the notice title and hot icon, forwards clicks
 * to the owning UIAnnouncement, and toggles its selection mark when told.
 */
using SG;
using UnityEngine;

public class UIAnnouncementItem : MonoBehaviour
{
    public UILabel titleLabel;
    public GameObject hotIcon;

    public UIAnnouncement announcementPanel;

    public GameObject selectedMark;

    public NoticeInfo noticeData;
    public void SetItemData(NoticeInfo info)
    {
        noticeData = info;

        hotIcon.SetActive(info.type == 1);
        titleLabel.text = info.title;
    }

    public void OnClick()
    {
        announcementPanel.OnItemClicked(this);
    }

    public void Select(bool s)
    {
        selectedMark.SetActive(s);
    }
}
