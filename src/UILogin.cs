/*
 * Plain data holders for the server list: a server entry, a server the player has logged into with
 * a character summary, and an area grouping both kinds.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using StaticData;
using UnityEngine.UI;

public  class GameServerVO
{
   public int serverID;					// 服务器id
   public string serverName;				// 服务器名称
   public string url;						// 服务器url
   public string port;						// 端口
   public int serverState;					// 服务器是否可用状态
   /// <summary>
   /// Defaults to 0 when not set.
   /// </summary>
   public int serverWorking=0;				// 服务器繁忙状态
   public int showServerID;//显示为几区
   public int linkServerId=1;
   public int isHttps=0;
   public string httpsServerAddress = "";
}

public  class GameServerEverLogedVO
{
    public GameServerVO serverVOInfo;
    public int level;
    public int headIcon;
    public string name;
}

public  class GameServerArea
{
    public  List<GameServerVO> gameServers;//if item count is 1,it is singleServer
    public List<GameServerEverLogedVO> gameServersEverLogined; 
    public int areaID;

    /// <summary>
    /// Both constructors create empty lists, so neither list is null after construction; this one
    /// leaves areaID at 0.
    /// </summary>
    public GameServerArea()
    {
        gameServers = new List<GameServerVO>();
        gameServersEverLogined = new List<GameServerEverLogedVO>();
    }
    public GameServerArea(int id)
    {
        this.areaID = id;
        gameServers = new List<GameServerVO>();
        gameServersEverLogined = new List<GameServerEverLogedVO>();
    }
}
