/*
 * Base for platform SDK adapters: it holds login, init and exit flags plus user and session
 * strings, and its virtual hooks do nothing, so a subclass overrides only the calls its SDK
 * supports.
 */
using UnityEngine;

public class BasePlatform
{
    public string loginMethod;
    public string payMethod;
    public bool isLogin = false;
    public bool isInit = false;
    public bool isExit = false;
    public string sdkVersion = "0";
    public bool IsSwitchAcount = false;//是否是切换账号登录的
    
    public string userName = string.Empty;
    public string sessionStr = string.Empty;

    public string UIN = string.Empty;
    public string Externs = string.Empty;

    public BasePlatform()
    {

    }

    public virtual void pxPlatformInit()
    {

    }
    public virtual void pxPlatformLogin()
    {

    }
    public virtual void pxPlatformCenter()
    {

    }
    public virtual void pxPlatformLogout()
    {

    }
    public virtual void pxPlatformSwitchUser()
    {

    }
    public virtual void pxPlatformExit()
    {

    }
    public virtual void pxPlatformUserID()
    {

    }
    public virtual void pxPlatformUserName()
    {

    }
    public virtual void pxPlatformIsLog()
    {

    }
    /// <summary>
    /// Empty here, so calling it on the base class charges nothing.
    /// </summary>
    public virtual void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle, string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard)
    {

    }
    /// <summary>
    /// These getters return the public flags as they stand; the base class never sets them itself.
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
    /// Returns false unless a subclass overrides it.
    /// </summary>
    public virtual bool GetCheckLogin()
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

    public virtual void pxUserLoginCenterServer()
    {
    }
}
