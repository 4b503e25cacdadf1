/*
 * Server selection panel: it splits LoginManager.gameServersDataAll into areas of
 * NUMBER_IN_ONE_PAGE servers and adds a history area for servers logged into before. The areas are
 * shown in gridServerArea. Picking an area fills one of two detail grids, and picking a server
 * there stores it and closes the panel at once. Grid items call back by method name through
 * SendMessage, as UIItemChooseEverLoginedServerDetail does, so the private handlers must keep the
 * names passed to SetCallBackFunction.
 */
using UnityEngine;
using System.Collections.Generic;

// 选择线的面板
public class UIChooseServerPanel : UIPanelCtrlBase
{
    public const int NUMBER_IN_ONE_PAGE = 10; // 每页显示的数量

    // 用于表现的ＵＩ
    public UILabel lblLastLoginServerNumber;
    public UILabel lblLastLoginServerName;

    // 每个分区的详细列表
    public UISuperGrid gridServerDetail;
    public GameObject itemSeverDetailPrefab;

    // 每个分区的详细列表 (历史登录)
    public UISuperGrid gridEverLoginedServerDetail;
    public GameObject itemEverLoginedSeverPrefab;

    // 所有分区的列表
    public UISuperGrid gridServerArea;
    public GameObject itemSeverAreaPrefab;

    private List<GameServerArea> gmItemServerAreaData; // 显示的数据
    /// <summary>
    /// Cleared on each open, so entering the game without a new pick leaves LoginManager's selected
    /// server unchanged.
    /// </summary>
    private GameServerVO userSelectedServer;// 用户选中的那个服务器
    /// <summary>
    /// These item references are kept only to remove the old item's highlight when another one is
    /// picked.
    /// </summary>
    private UIItemChooseServerDetail userSelectedServerItem; // 用户选择的服务器Item（为了取消选中效果）
    private UIItemChooseEverLoginedServerDetail userSelectedEverLoginedServerItem; // 用户历史选择的服务器Item（为了取消选中效果）
    private UIItemChooseServerArea userSelectedAreaItem;// 用户选中的区Item（为了取消选中效果）

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        InitUI();
        userSelectedServer = null;
        SetLastLoginInfo();
        RefreshServerAreaList();
    }

    private void InitUI()
    {
        gridServerDetail.ClearObjList();
        gridServerArea.ClearObjList();
    }

    // 进入游戏按钮点击
    public void ChooseServerEnterGame()
    {
        // A null selection skips SetSelectedServer but still closes the panel.
        if (userSelectedServer != null)
        {
            LoginManager.GetInstance().SetSelectedServer(userSelectedServer);
        }
        CloseClick();
    }

    /// <summary>
    /// Sets LS_LOGIN_SUCCESS unconditionally; nothing here checks whether a server was chosen.
    /// </summary>
    protected override void _OnClose()
    {
        LoginManager.GetInstance().SetLoginState(LoginState.LS_LOGIN_SUCCESS);
    }

    // 显示上次登录服务器
    public void SetLastLoginInfo()
    {
        // A null lastLoginGameServer leaves both labels empty.
        lblLastLoginServerNumber.text = LoginManager.lastLoginGameServer == null ? string.Empty : LoginManager.lastLoginGameServer.showServerID.ToString();
        lblLastLoginServerName.text = LoginManager.lastLoginGameServer == null ? string.Empty : LoginManager.lastLoginGameServer.serverName;

    }

    // 刷新所有分区的列表
    public void RefreshServerAreaList()
    {
        // The list is reused between opens; clearing it first keeps areas from piling up on each
        // refresh.
        if (gmItemServerAreaData == null)
        {
            gmItemServerAreaData = new List<GameServerArea>();
        }
        else
        {
            gmItemServerAreaData.Clear();
        }

        GameServerArea area = null;

        if (LoginManager.gameServersDataAll != null)
        {

            int areaIndex = 0;
            // 服务器列表分区
            for (int i = 0; i < LoginManager.gameServersDataAll.Count; i += NUMBER_IN_ONE_PAGE)
            {
                area = new GameServerArea(areaIndex);

                for (int j = i; j < ((i + NUMBER_IN_ONE_PAGE) > LoginManager.gameServersDataAll.Count ? LoginManager.gameServersDataAll.Count : (i + NUMBER_IN_ONE_PAGE)); j++)
                {
                    area.gameServers.Add(LoginManager.gameServersDataAll[j]);
                }
                gmItemServerAreaData.Add(area);
                areaIndex++;
            }
        }

        // The history area uses areaID -1 and is inserted at index 0, so it is listed first. A
        // history list that is non-null but empty still adds an empty area.
        if (LoginManager.everLoginedServerList != null)
        {
            area = new GameServerArea(-1);
            for (int i = 0; i < LoginManager.everLoginedServerList.Count; i++)
            {
                area.gameServersEverLogined.Add(LoginManager.everLoginedServerList[i]);
            }
            gmItemServerAreaData.Insert(0, area);
        }

        gridServerArea.SetInfoList<GameServerArea>(gmItemServerAreaData, itemSeverAreaPrefab, false, false);
        gridServerArea.SetCallBackFunction(this.gameObject, "SelectedOneServerArea", true);
        // Auto-selects the first item, which is the history area whenever one was added.
        if (gridServerArea.itemObjList != null && gridServerArea.itemObjList.Count > 0)
        {
            SelectedOneServerArea(gridServerArea.itemObjList[0].GetComponent<UIItemChooseServerArea>());
        }
    }

    // 选择的一个服务器分区
    private void SelectedOneServerArea(UIItemChooseServerArea serverArea)
    {
        // Only one area stays highlighted: the previous item is unselected before the new one is
        // stored.
        if (userSelectedAreaItem != null)
        {
            userSelectedAreaItem.SetSelectedState(false);
        }
        userSelectedAreaItem = serverArea;
        userSelectedAreaItem.SetSelectedState(true);

        // areaID -1 marks the history area. It needs its own grid, prefab and callback because its
        // entries are GameServerEverLogedVO, not GameServerVO.
        if (userSelectedAreaItem.areaData.areaID != -1)
        {
            gridEverLoginedServerDetail.gameObject.SetActive(false);
            gridServerDetail.gameObject.SetActive(true);
            gridServerDetail.SetInfoList<GameServerVO>(serverArea.areaData.gameServers, itemSeverDetailPrefab, false, false);
            gridServerDetail.SetCallBackFunction(this.gameObject, "SelectedOneServerDetail", true);
        }
        else
        {
            gridEverLoginedServerDetail.gameObject.SetActive(true);
            gridServerDetail.gameObject.SetActive(false);
            gridEverLoginedServerDetail.SetInfoList<GameServerEverLogedVO>(serverArea.areaData.gameServersEverLogined, itemEverLoginedSeverPrefab, false, false);
            gridEverLoginedServerDetail.SetCallBackFunction(this.gameObject, "SelectedOneEverLoginedServerDetail", true);
        }
    }

    private void SelectedOneServerDetail(UIItemChooseServerDetail serverDetail)
    {
        if (userSelectedServerItem != null)
        {
            userSelectedServerItem.SetSelectedState(false);
        }
        // Selecting a server also enters the game at once, so one click both picks and closes.
        userSelectedServer = serverDetail.serverIfo;
        userSelectedServerItem = serverDetail;
        userSelectedServerItem.SetSelectedState(true);

        ChooseServerEnterGame();
    }

    // 历史登录过的线
    private void SelectedOneEverLoginedServerDetail(UIItemChooseEverLoginedServerDetail serverDetail)
    {
        if (userSelectedEverLoginedServerItem != null)
        {
            userSelectedEverLoginedServerItem.SetSelectedState(false);
        }
        // History entries wrap the server in serverVOInfo; LoginManager receives the inner
        // GameServerVO.
        userSelectedServer = serverDetail.serverIfo.serverVOInfo;
        userSelectedEverLoginedServerItem = serverDetail;
        userSelectedEverLoginedServerItem.SetSelectedState(true);

        ChooseServerEnterGame();
    }

}
