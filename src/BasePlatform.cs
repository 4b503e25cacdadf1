/*
 * Base for platform controllers. It holds shared init, login and exit flags and account fields,
 * and offers virtual hooks for init, login, logout, payment and account switching that do nothing
 * unless a subclass overrides them. Other code reaches the current controller through
 * PlatformManager and sets fields such as isInit directly; the Get…State methods only read them
 * back.
 */
using UnityEngine;

public class BasePlatform
{

    // 登录、充值、支付请求url在子类重新赋值
    public string loginMethod, payMethod;
    /// <summary>
    /// Stays "0" unless a subclass assigns its own version.
    /// </summary>
    public string sdkVersion = "0";

    // 登录状态
    public bool isLogin = false;
    // 初始化状态
    public bool isInit = false;
    // 为了保证在完成部分初始化，能够预先推出询问web.还有是否完全退出游戏提示
     public bool isExit = false;

  

    // 用户账户
    public string userName = string.Empty;
    // 保存平台返回的唯一识别数据
    public string sessionStr = string.Empty;

    public string UIN = string.Empty;
  
    public string Externs = string.Empty;
    


    // 切换帐号后，登录时不弹账户提示框
    public bool IsSwitchAcount = false;
    public virtual void pxPlatformInit()
    {

    }
    public virtual void pxPlatformLogin()
    {

    }
    public virtual void pxPlatformCenter()
    { }
    public virtual void pxPlatformLogout()
    { }
    public virtual void pxPlatformExit()
    { }
    /// <summary>
    /// 获取用户ID，如果是腾讯应用宝平台，则应该是UIN
    /// </summary>
    public virtual void pxPlatformUserID()
    {

    }
    /// <summary>
    /// 获取用户昵称
    /// </summary>
    public virtual void pxPlatformUserName()
    { }
    /// <summary>
    /// 检查是否登录
    /// </summary>
    public virtual void pxPlatformIsLog()
    { }
    /// <summary>
    /// 要求充值
    /// </summary>
    public virtual void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle, string paramRoleId, int zoneID, string productID, int awardYuanBao,int monthCard)
    { }
    

    /// <summary>
    /// Returns a flag set elsewhere, for example by BaiduCallbackMessage.OnInitResult on init
    /// success.
    /// </summary>
    public virtual bool GetInitState()
    {
       
        return isInit;
    }
    public virtual bool GetLoginState()
    {
        return isLogin;
    }

    /// <summary>
    /// Always false here; only an override can report a different result.
    /// </summary>
    public  virtual bool GetCheckLogin()
    {
      
        return false;
    }

    public virtual bool GetExitState()
    {
        return isExit;
    }

    public virtual void pxSaveRoleInfo()
    {

    }

    public virtual void pxPlatformLogoff()
    {

    }

    /// <summary>
    /// Empty string by default.
    /// </summary>
    public virtual string GetCommentUrlInDiffSDK()
    {
        return string.Empty;

    }

    public virtual void pxUserLoginCenterServer()
    {
    }

    public virtual void SwitchAccount()
    {
    }

 


}
