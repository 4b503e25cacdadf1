/*
 * Switches which of the three invite pages is open, based on the tab control's selection. Opening
 * the panel resets curSelTab to -1 and selects tab 0, so a following OnTabSelected(0) is not
 * skipped as a repeat. Closing the panel closes all three pages.
 */
using UnityEngine;

public class InviteMainUIPanel : UIPanelCtrlBase
{
  public const int TAB_INDEX_INVITE_FRIEND_PAGE = 0;
  public const int TAB_INDEX_ACTIVE_FRIEND_PAGE = 1;
  public const int TAB_INDEX_ENTER_CODE_PAGE = 2;
  public UITabCtrl tabCtrl;
  public InviteFriendUIPage inviteFriendPage;
  public InviteActiveFriendUIPage activeFriendPage;
  public InviteEnterCodeUIPage enterCodePage;
  private int curSelTab;

  protected override void _OnOpen(params object[] obj)
  {
    this.curSelTab = -1;
    this.tabCtrl.SelectTab(0);
  }

  protected override void _OnClose()
  {
    this.inviteFriendPage.CloseThisPanel();
    this.activeFriendPage.CloseThisPanel();
    this.enterCodePage.CloseThisPanel();
  }

  public void OnTabSelected(int select)
  {
    // Re-selecting the current tab returns early, so the open page's OpenThisPanel is not run
    // again.
    if (this.curSelTab == select)
      return;
    this.curSelTab = select;
    if (this.curSelTab == -1)
    {
      this.inviteFriendPage.CloseThisPanel();
      this.activeFriendPage.CloseThisPanel();
      this.enterCodePage.CloseThisPanel();
    }
    if (this.curSelTab == 0)
    {
      this.inviteFriendPage.OpenThisPanel();
      this.activeFriendPage.CloseThisPanel();
      this.enterCodePage.CloseThisPanel();
    }
    else if (this.curSelTab == 1)
    {
      this.inviteFriendPage.CloseThisPanel();
      this.activeFriendPage.OpenThisPanel();
      this.enterCodePage.CloseThisPanel();
    }
    else
    {
      // Any index other than -1, 0, 1 or 2 leaves the pages as they are; -1 closes all three and
      // then returns here.
      if (this.curSelTab != 2)
        return;
      this.inviteFriendPage.CloseThisPanel();
      this.activeFriendPage.CloseThisPanel();
      this.enterCodePage.OpenThisPanel();
    }
  }
}
