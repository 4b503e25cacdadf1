/*
 * Shows the club announcement banner in a repeating cycle: visible for showTime seconds, then
 * hidden for hideTime seconds. Hiding moves the object 20000 units along x instead of deactivating
 * it, so Update keeps running. UpdateClubNoticeInfo, registered in Start and removed in OnDestroy,
 * fills the text and sizes the background, collider and positions to the text height. While the
 * notice input panel is open the timer is held at zero, and the static ShowNotice forces the
 * banner visible.
 */
using UnityEngine;

public class ClubNoticeCtrl : MonoBehaviour
{
    public UILabel noticeText;
    public UISprite noticeBg;
    public GameObject modifyBtn;
    public BoxCollider boxCollider;

    public float showTime = 3f;
    public float hideTime = 10f;
    public float topMargin = 10f;
    public float bottomMargin = 30f;

    private static ClubNoticeCtrl instance;
    private float timer = 0;
    private bool isShow = true;
    private bool isInputPanelOpened = false;

    void Start()
    {
        instance = this;
        DynamicDataCenter.RequestData(EmDataType.CLUB_NOTICE_INFO, UpdateClubNoticeInfo, true);
    }

    void OnDestroy()
    {
        instance = null;
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_NOTICE_INFO, UpdateClubNoticeInfo);
    }

    void Update()
    {
        // Resetting every frame means the current phase restarts at full length once the input
        // panel closes.
        if (isInputPanelOpened)
        {
            timer = 0;
            return;
        }

        timer += Time.deltaTime;
        if (isShow)
        {
            if (timer >= showTime)
            {
                Show(false);
            }
        }
        else
        {
            if (timer >= hideTime)
            {
                Show(true);
            }
        }
    }

    private void Show(bool bShow)
    {
        Vector3 pos = transform.localPosition;
        // The 10000 threshold keeps both moves from repeating: with x at 0, hiding gives 20000,
        // hiding again changes nothing, and showing returns it to 0.
        if (bShow && pos.x > 10000)
        {
            pos.x = pos.x - 20000;
            transform.localPosition = pos;
        }
        if (!bShow && pos.x <= 10000)
        {
            pos.x = pos.x + 20000;
            transform.localPosition = pos;
        }

        // The timer resets even when no move happened, so ShowNotice on a visible banner restarts
        // its showTime countdown.
        isShow = bShow;
        timer = 0;
    }

    private void UpdateClubNoticeInfo(params object[] objs)
    {
        noticeText.text = string.IsNullOrEmpty(ClubDataCenter.noticeInfo.affiche) ? StormLocalization.Get("ClubAffiche_Default") : ClubDataCenter.noticeInfo.affiche;
        modifyBtn.SetActive(ClubDataCenter.myJobTempData.notice == 1);

        // The text height used for layout is capped at 130.
        float height = noticeText.localSize.y;
        if (height > 130)
        {
            height = 130;
        }

        // Example: height 100 with margins 10 and 30 gives a total of 140, text y = 70 - 10 = 60,
        // button y = (-140 + 30) / 2 = -55, and a background and collider height of 140.
        float totalHeight = height + topMargin + bottomMargin;
        float offset = totalHeight * 0.5f - topMargin;
        Vector3 pos = noticeText.transform.localPosition;
        pos.y = offset;
        noticeText.transform.localPosition = pos;
		
        offset = (-totalHeight + bottomMargin) * 0.5f;
        pos = modifyBtn.transform.localPosition;
        pos.y =offset;
        modifyBtn.transform.localPosition = pos;
        noticeBg.height = (int)totalHeight;

        pos = boxCollider.size;
        pos.y = totalHeight;
        boxCollider.size = pos;
    }

    public void OnModifyBtnClicked()
    {
        isInputPanelOpened = true;
        UIPanelManagerClub.GetInstance().OpenPanel("ClubInputNoticePanel");
        // The callback is set after opening the panel; when it runs, it clears isInputPanelOpened
        // and the timer resumes.
        ClubInputNoticePanel.panelCloseCallback = OnInputPanelClosed;
    }

    public void OnInputPanelClosed()
    {
        isInputPanelOpened = false;
    }

    public static void ShowNotice()
    {
        if (instance == null)
        {
            return;
        }

        instance.Show(true);
    }
}
