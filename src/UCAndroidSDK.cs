/*
 * Connects the game's platform hooks to the UC SDK wrapper. Each hook makes its SDK call only when
 * the app runs on Android, so in the editor these calls do nothing. Init passes every setting from
 * UCConfig, and login opens the SDK window with no extra data. Pay and role submission read the
 * current role from RoleDataCenter at call time, so role data must be loaded first. The methods
 * return nothing; any SDK result arrives elsewhere.
 */
using UnityEngine;

public class UCAndroidSDK : BasePlatform
{
    
    /// <summary>
    /// 平台SDK初始化
    /// </summary>
    public override void pxPlatformInit()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            UCGameSdk.initSDK(UCConfig.debugMode, UCConfig.logLevel, UCConfig.cpid, UCConfig.gameid,
                UCConfig.serverid, UCConfig.servername, UCConfig.enablePayHistory, UCConfig.enableLogout);
        }
    }

    /// <summary>
    /// 弹出登陆窗
    /// </summary>
    public override void pxPlatformLogin()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            UCGameSdk.login(false, string.Empty);
        }
    }

    /// <summary>
    /// 调用平台SDK的个人中心
    /// </summary>
    public override void pxPlatformCenter()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            UCGameSdk.enterUserCenter();
        }
    }

    /// <summary>
    /// 如果平台需要游戏客户端注销，则需要重写
    /// </summary>
    public override void pxPlatformLogout()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // The game's logout hook maps to the SDK exit call, while pxPlatformLogoff below maps
            // to the SDK logout call.
            UCGameSdk.exitSDK();
        }

    }

    /// <summary>
    /// 如果平台需要游戏客户端平台用户ID，则需要重写
    /// </summary>
    public override void pxPlatformUserID()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
        }

    }

    /// <summary>
    /// 如果平台需要游戏客户端平台用户名则需要重写
    /// </summary>
    public override void pxPlatformUserName()
    {
        if (Application.platform == RuntimePlatform.Android)
        {

        }
    }

    /// <summary>
    /// 如果平台需要游戏客户端平台判定用户是否登陆，则需要重写
    /// </summary>
    public override void pxPlatformIsLog()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
        }
    }

    /// <summary>
    /// 如果平台需要游戏客户端平台用户充值则需重写
    /// </summary>
    /// <param name="amount">充值金额</param>
    /// <param name="paramBillNo">账单编号</param>
    /// <param name="paramBillTitle">账单标题</param>
    /// <param name="paramRoleId">角色ID</param>
    /// <param name="zoneID">服务器ID</param>
    public override void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle, string paramRoleId,
        int zoneID, string productID, int awardYuanBao, int monthCard)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("uc pxPlatformPayRMB " + amount + " " + paramBillNo);
            // Level, key and name are read at the moment of payment. The level is sent as text,
            // e.g. level 35 becomes "35".
            int iLevelResult = RoleDataCenter.roleInfoData.roleInfoBean.lv;
            string strRoleIdResult = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
            string strRoleNameResult = RoleDataCenter.roleInfoData.roleInfoBean.name;
            // The server id sent is UCConfig.serverid. Of the caller's arguments, only amount and
            // paramBillNo reach the SDK.
            UCGameSdk.pay(false, amount, UCConfig.serverid, strRoleIdResult, strRoleNameResult, iLevelResult.ToString(),
                paramBillNo, null);
        }
    }

    /// <summary>
    /// 如果平台需要游戏客户端平台用户信息保存则需重写
    /// </summary>
    public override void pxSaveRoleInfo()
    {
        //创建用户信息
        JsonData roleData = new JsonData();
        // Every value is stored as a string, e.g. roleKey 1001 becomes "1001". The zone comes from
        // the server chosen in LoginManager, so a server must be selected before this runs. Unlike
        // the other hooks, this one has no Android check.
        roleData["roleId"] = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
        roleData["roleName"] = RoleDataCenter.roleInfoData.roleInfoBean.name;
        roleData["roleLevel"] = RoleDataCenter.roleInfoData.roleInfoBean.lv.ToString();
        roleData["zoneId"] = LoginManager.curSlectedGameServer.serverID.ToString();
        roleData["zoneName"] = LoginManager.curSlectedGameServer.serverName;
        // The record goes to the SDK as JSON text under the "loginGameRole" key.
        UCGameSdk.submitExtendData("loginGameRole", roleData.ToJson());
    }

    /// <summary>
    /// 如果平台需要游戏客户端平台用户注销则需重写
    /// </summary>
    public override void pxPlatformLogoff()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            UCGameSdk.logout();
        }
    }
}
