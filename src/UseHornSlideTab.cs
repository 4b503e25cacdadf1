/*
 * Runs the horn chat widget, which switches between a small window showing the latest message and
 * a big window listing the world or club channel. OnOpen picks the tab by whether the player is in
 * a club and subscribes to new messages, which refresh whichever window is showing. Background
 * clicks start an animation that Update plays by lerping frameBg between the two sizes over
 * animationTime. curStatus keeps the starting window until the animation ends; the matching End
 * method then switches status, resizes the collider and refreshes. OnItemClick decides whether the
 * send panel, a purchase panel or a recharge notice opens.
 */
using UnityEngine;
using System.Collections.Generic;

public class UseHornSlideTab : MonoBehaviour {

    public GameObject bigGrayMask;

    public enum TabStatus {
        BigWindow,
        SmallWindow,
    }
    public const int TAB_INDEX_WORLD = 0;
    public const int TAB_INDEX_CLUB = 1;

    public UISprite frameBg;

    public GameObject bigWindow;

    // 大窗口
    public UISuperGrid grid;
    public GameObject itemPerfab;
    public UIImageCtrl itemIcon;
    public UITabCtrl tabCtrl;

    // 小窗口
    public GameObject smallWindow;
    public UILabel singleWorldOut;
    public GameObject newClubMsgTip;
    public GameObject newRedPacketTip;

    public Vector2 bigWindowSize;
    public Vector2 smallWindowSize;
    public float animationTime;

    public TabStatus curStatus;
    private bool isSpreadAnimation = false;
    private float timer = 0;

    private int curTabIndex = -1;           // 当前显示的频道id

    /// <summary>
    /// Set while OnOpen runs, so OnReceiveWorldOut skips refreshing until the tab and icon are set
    /// up.
    /// </summary>
    private bool isInOnOpen;

    public virtual void OnOpen(params object[] obj) {
        isInOnOpen = true;

        gameObject.SetActive(true);
        if(curStatus == TabStatus.SmallWindow) {
            RefreshSmallWindow();
        }
        // Reset before selecting, so the next OnTabSelected call is never treated as a repeat,
        // even when the same tab is chosen again.
        curTabIndex = -1;
        if(Main.IsInClub()) {
            tabCtrl.SelectTab(TAB_INDEX_CLUB);
        } else {
            tabCtrl.SelectTab(TAB_INDEX_WORLD);
        }
        // The club tab is shown only when the role has a club id above zero.
        tabCtrl.cellList[TAB_INDEX_CLUB].gameObject.SetActive(RoleDataCenter.roleInfoData.roleInfoBean.clubId > 0);

        DynamicDataCenter.RequestData(EmDataType.UseHornContent, OnReceiveWorldOut, true);
        // Item type 8 with worldoutid is the horn item whose icon is shown.
        CommonItemInfoBundle iconInfo = MaterialOriginPanel.GetCommonItemInfo(8, StaticDataCenter.GetConstVO().worldoutid, true);
        itemIcon.SetImage(iconInfo.iconID);
        isInOnOpen = false;
    }

    public virtual void OnClose() {
        gameObject.SetActive(false);
        DynamicDataCenter.RemoveCallBack(EmDataType.UseHornContent, OnReceiveWorldOut);
    }

    public void RefreshPanel() {
        if (curStatus == TabStatus.SmallWindow) {
            RefreshSmallWindow();
        } else {
            RefreshBigWindow();
        }
    }

    public void RefreshBigWindow() {
        // A fresh copy is passed to the grid; with curTabIndex at -1 the list stays empty.
        List<WorldOut> outList = new List<WorldOut>();
        if(curTabIndex == TAB_INDEX_WORLD) {
            outList.AddRange(SystemDataCenter.worldChatList);
        } else if (curTabIndex == TAB_INDEX_CLUB) {
            outList.AddRange(SystemDataCenter.clubChatList);
            // Viewing the club list clears the flag behind newClubMsgTip.
            SystemDataCenter.hasNewClubMsg = false;
        }
        grid.SetInfoList<WorldOut>(outList, itemPerfab, true, true);

        if(grid.itemInfoCount > 0) {
            // Selects the last entry of the list.
            grid.SelectItem(grid.itemInfoCount - 1);
        }
    }

    public void RefreshSmallWindow() {
        WorldOut worldOut = null;
        // Outside the city, the preview shows the last club message instead of the last world
        // message.
        if(Main.IsInCity()) {
            if(SystemDataCenter.worldChatList.Count > 0) {
                worldOut = SystemDataCenter.worldChatList[SystemDataCenter.worldChatList.Count - 1];
            }
        } else {
            if(SystemDataCenter.clubChatList.Count > 0) {
                worldOut = SystemDataCenter.clubChatList[SystemDataCenter.clubChatList.Count - 1];
            }
        }
        if(worldOut != null) {
            // The limit is twice hornLengthMax, e.g. 20 gives 40, with "..." appended when the
            // text is cut.
            string content = MUtils.TruncateString(worldOut.content, StaticDataCenter.GetConstVO().hornLengthMax * 2, "...");
            singleWorldOut.text = string.Format(StormLocalization.Get("UseHorn_single_talk"), worldOut.name, content);
			newRedPacketTip.SetActive(worldOut.giftKey != 0);
        } else {
            singleWorldOut.text = StormLocalization.Get("UseHorn_DesDefault");
			newRedPacketTip.SetActive(false);
        }

		// The club message tip needs all three: an unread club message, being in the city, and a
		// club id above zero.
		newClubMsgTip.SetActive(SystemDataCenter.hasNewClubMsg && Main.IsInCity() && RoleDataCenter.roleInfoData.roleInfoBean.clubId > 0);
    }

    public void OnTabSelected(int selectId) {
        if(selectId == curTabIndex) {
            return;
        }
        curTabIndex = selectId;
        if (curStatus == TabStatus.BigWindow) {
            RefreshBigWindow();
        }
    }

    public void OnReceiveWorldOut(params object[] paras) {
        if(isInOnOpen) {
            return;
        }

        RefreshPanel();
    }

    public void OnItemClick() {
        // Club messages need no item, so the club tab always opens the send panel.
        if (curTabIndex == TAB_INDEX_CLUB) {
            UIPanelManagerMainCity.GetInstance().OpenPanel("UseHornPanel", EmTalkMsgType.Club);
            return;
        }
        constantTemplateVO hornConst = constantTemplateVODataCenter.GetTemplateVO(1);
        // World chat opens the send panel when free chats remain and the constant allows them, or,
        // below, when a horn is owned.
        if (hornConst.freetalknum > 0 && SystemDataCenter.freeChatTimes > 0) {
            UIPanelManagerMainCity.GetInstance().OpenPanel("UseHornPanel", EmTalkMsgType.World);
            return;
        }
        CommonItemInfoBundle hornInfo = MaterialOriginPanel.GetCommonItemInfo(8, hornConst.worldoutid, true);
        if (hornInfo.ownCount > 0) {
            UIPanelManagerMainCity.GetInstance().OpenPanel("UseHornPanel", EmTalkMsgType.World);
            return;
        } else {
            ShopData data = ShopDataCenter.QuickShopBuyInfo(EItemType.NormalItem, hornInfo.itemID);
            if(data == null) {
                Debug.LogError("未获取到喇叭的商店信息");
                return;
            }
            int leftTime = data.GetCanBuyNum();
            // -1 or a positive count lets the player buy. A count of 0 falls through to the
            // recharge notice below.
            if(leftTime == -1 || leftTime > 0) {
                UIPanelManagerMainCity.GetInstance().OpenPanel("StrengthEnergyBuyPanel", hornInfo.itemID, false);
                return;
            }
        }
        // Reached only when no horn is owned and no purchases remain; confirming opens the
        // recharge panel.
        MUtils.ShowNotice(StormLocalization.Get("UseHorn_BuyTip"), () => UIPanelManagerMainCity.GetInstance().OpenPanel(UIPanelDefine.UIRechargePanel), null);
    }

    public void OnBgClick() {
        if(curStatus == TabStatus.SmallWindow) {
            SpreadOut();
        } else {
            SpreadIn();
        }
    }

    public void OnWindowIconClick() {
        SpreadOut();
    }

    /// <summary>
    /// Leaves curStatus at SmallWindow so that Update animates from small to big. The small window
    /// hides at once and the mask shows.
    /// </summary>
    private void SpreadOut() {
        timer = 0f;
        isSpreadAnimation = true;

        smallWindow.SetActive(false);
        bigGrayMask.SetActive(true);
    }

    private void SpreadOutEnd() {
        isSpreadAnimation = false;
        curStatus = TabStatus.BigWindow;

        BoxCollider cast = frameBg.GetComponent<BoxCollider>();
        // Enlarges frameBg's collider to 3000 by 3000 before the frame is hidden; SpreadInEnd
        // shrinks it back.
        cast.size = new Vector3(3000, 3000, 1);

        bigWindow.SetActive(true);
        frameBg.gameObject.SetActive(false);

        RefreshBigWindow();
    }

    private void SpreadIn() {
        timer = 0f;
        isSpreadAnimation = true;
        

        bigWindow.SetActive(false);
        frameBg.gameObject.SetActive(true);

        bigGrayMask.SetActive(false);
    }

    private void SpreadInEnd() {
        isSpreadAnimation = false;
        curStatus = TabStatus.SmallWindow;

        BoxCollider cast = frameBg.GetComponent<BoxCollider>();
        // With no z value given, the size's z is 0. The centre at half the window size makes the
        // collider span from frameBg's origin to the full small size.
        cast.size = new Vector3(smallWindowSize.x, smallWindowSize.y);
        cast.center = new Vector3(smallWindowSize.x * 0.5f, smallWindowSize.y * 0.5f, 0);

        smallWindow.SetActive(true);
        RefreshSmallWindow();
    }

    void Update() {
        if(isSpreadAnimation) {
            timer += Time.deltaTime;
            Vector2 nextSize;
            if (curStatus == TabStatus.SmallWindow) {
                // Vector2.Lerp clamps its t to 0..1, so the last frame lands exactly on the target
                // size. E.g. animationTime 0.4 at timer 0.2 gives the midpoint.
                nextSize = Vector2.Lerp(smallWindowSize, bigWindowSize, timer / animationTime);
            } else {
                nextSize = Vector2.Lerp(bigWindowSize, smallWindowSize, timer / animationTime);
            }
            // Sizes are truncated to whole units.
            frameBg.width = (int)nextSize.x;
            frameBg.height = (int)nextSize.y;
            if (timer >= animationTime) {
                if(curStatus == TabStatus.SmallWindow) {
                    SpreadOutEnd();
                } else {
                    SpreadInEnd();
                }
            }
        }
    }

}
