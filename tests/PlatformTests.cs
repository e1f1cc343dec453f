using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameServerStandIn;
using GameStart;
using UnityEngine;
using Xunit;

/// <summary>
/// Sign-in through each platform wrapper PlatformManager picks and drives to the SDK: the account
/// login (PlatformManager.LoginIn) calls the wrapper, the wrapper calls the SDK stand-in, the
/// SDK's callback message sends the SDK's user to the login centre (the server stand-in) and
/// LevelManagerLogin handles the reply. Purchase goes through RechargeManager and the wrapper's pay.
/// </summary>
[Collection("Game")]
public class PlatformTests
{
    [Fact]
    public void CopyingTheInviteCodeHandsItToTheDeviceClipboard()
    {
        InviteDataCenter.inviteActiveData.invitationnum = "AB12CD";
        int before = PlatformSdkStandIn.Calls.Count;

        new GameObject("InvitePage").AddComponent<InviteFriendUIPage>().OnCopyCodeBtnClicked();

        PlatformSdkStandIn.Call copy = PlatformSdkStandIn.Calls.Skip(before).Single(c => c.Method == "CopyText");
        Assert.EndsWith(".AndroidIntraction", copy.ClassName);
        Assert.Equal(new object[] { "AB12CD" }, copy.Args);
    }

    [Fact]
    public void QuickSdkSignInReachesTheLoginCentreWithTheSdkUser()
    {
        SignsIn<QuickSDKAndroidSDK>(PlatformManager.PLATFORM_QUICKSDK, () => QuickSDKCallbackMessage.SdkUin);
    }

    [Fact]
    public void YiJieSignInReachesTheLoginCentreWithTheSdkUser()
    {
        SignsIn<YiJieAndroidSDK>(PlatformManager.PLATFORM_YIJIE, () => PlatformManager.GetSDKUin());
    }

    [Fact]
    public void MobSignInReachesTheLoginCentreWithTheSdkUser()
    {
        SignsIn<MobPlatform>(PlatformManager.PLATFORM_MOB, () => MobCallbackMessage.SdkUin);
    }

    [Fact]
    public void MinoLorSignInReachesTheLoginCentreWithTheSdkUser()
    {
        SignsIn<MinoLorPlatform>(PlatformManager.PLATFORM_MINOLOR, () => PlatformManager.GetSDKUin());
    }

    /// <summary>The iOS SDK's login callback stores its user; sending that login to the login
    /// centre again goes out with the same user.</summary>
    [Fact]
    public void QuickIosLoginSentAgainCarriesTheIosSdkUser()
    {
        using (PlatformSession s = new PlatformSession(PlatformManager.PLATFORM_QUICKSDK_IOS))
        {
            s.AddGameObjects();
            PlatformManager.scriptsRootGo.SendMessage("OnQuickLoginResult", "0#ios|" + s.UserId + "|token-ios");
            Host.Run(300, 15, () => LevelManagerLogin.curLoginState == LoginState.LS_LOGIN_SUCCESS);
            LevelManagerLogin.curLoginState = LoginState.LS_NONE;

            QuickIOSSDK.pxUserLoginCenterServer();
            Host.Run(300, 15, () => LevelManagerLogin.curLoginState == LoginState.LS_LOGIN_SUCCESS);

            Assert.Equal(2, s.ServerCount("loginIosQuickSdk.py?sdkUin=" + s.UserId + "&"));
        }
    }

    [Fact]
    public void TheSkyLineScreenshotCallbackSavesTheScreenAsAPng()
    {
        using (PlatformSession s = new PlatformSession(PlatformManager.PLATFORM_SKYLINE))
        {
            s.AddGameObjects();

            PlatformManager.scriptsRootGo.SendMessage("OnSkyLineCallback", "{\"callbackType\":\"ScreenShot\",\"code\":0,\"data\":\"\"}");

            Assert.Single(Directory.GetFiles(Application.persistentDataPath, "*.png"));
        }
    }

    /// <summary>The account login through the platform's wrapper: the wrapper is the platform's
    /// and the game holds the SDK's user.</summary>
    static void SignsIn<TWrapper>(int platformType, Func<string> sdkUin)
    {
        using (PlatformSession s = new PlatformSession(platformType))
        {
            s.LogIn();
            Assert.IsType<TWrapper>(PlatformManager.activePlatform);
            Assert.Equal(s.UserId, sdkUin());
        }
    }

    /// <summary>The program's start with a platform's settings: the start's player signs in through
    /// the platform's wrapper and the SDK and enters the main city as the login centre's account of
    /// the SDK user.</summary>
    [Fact]
    public void TheStartSignsInThroughThePlatformAndReachesTheCity()
    {
        GC_Load_Newguide_Msg oldGuide = BeginnersGuideLogic.guideData;
        GameObject main = null;
        using (PlatformSession s = new PlatformSession(PlatformManager.PLATFORM_QUICKSDK))
        {
            try
            {
                StartTests.UseShippedAssets(s.Port);
                main = Host.LoadFirstScene(Path.Combine(StartTests.RepoRoot(), "start", "FirstScene.json"));
                Host.Run(3000, 60, Host.Player("alice1", "secret1"));
                Assert.Equal(GameState.GS_CITY, Main.curState);
                Assert.IsType<QuickSDKAndroidSDK>(PlatformManager.activePlatform);
                Assert.True(s.ServerSaw("sdkUin=" + s.UserId + "&"));
                Assert.Equal(s.UserId, RoleDataCenter.roleInfoData.roleInfoBean.name);
            }
            finally
            {
                StartTests.CloseGame(main, oldGuide);
            }
        }
    }

    [Fact]
    public void APurchaseTheSdkLeavesUnpaidGrantsNothing()
    {
        using (PlatformSession s = new PlatformSession(PlatformManager.PLATFORM_QUICKSDK))
        {
            s.LogIn();
            LevelManagerLogin.GetInstance().SetSelectedServer(new GameServerVO { serverID = GameServer.ServerId });
            ChargeTemplateVO charge = new ChargeTemplateVO { ID = 1, appstoreType = "gold_60", chargeRmb = 6, awardNum = 60, nameLangId = "gold_60", platform = string.Empty };
            int before = PlatformSdkStandIn.Calls.Count;

            RechargeManager.GetInstance().SDKRecharge(charge);
            Host.Run(300, 15, () => PlatformSdkStandIn.Calls.Skip(before).Any(c => c.Method == "pay"));
            Host.Run(5, 1, null);

            PlatformSdkStandIn.Call pay = PlatformSdkStandIn.Calls.Skip(before).Single(c => c.Method == "pay");
            string bill = (string)pay.Args[0];
            Assert.True(s.ServerSaw("chargeOrderServlet.py?passportId=" + LevelManagerLogin.userID));
            // The order waits for a payment that never came: nothing moves it on to the charge check.
            Assert.Equal(new[] { int.Parse(bill) }, RechargeManager.GetInstance().orderNumLst);
        }
    }

    /// <summary>A purchase in the game's own build, with no platform SDK to pay through: the order
    /// is taken, and the input block the charge put up lifts.</summary>
    [Fact]
    public void APurchaseWithNoPlatformSdkTakesItsOrderAndLiftsTheInputBlock()
    {
        using (PlatformSession s = new PlatformSession(PlatformManager.PLATFORM_NOPLATFORM))
        {
            s.AddGameObjects();
            LevelManagerLogin.GetInstance().SetSelectedServer(new GameServerVO { serverID = GameServer.ServerId });
            RechargeManager recharge = RechargeManager.GetInstance();
            int before = recharge.orderNumLst == null ? 0 : recharge.orderNumLst.Count;

            recharge.SDKRecharge(new ChargeTemplateVO { ID = 1, appstoreType = "gold_60", chargeRmb = 6, awardNum = 60, nameLangId = "gold_60", platform = string.Empty });
            Host.Run(300, 15, () => recharge.orderNumLst != null && recharge.orderNumLst.Count > before);

            Assert.True(s.ServerSaw("chargeOrderServlet.py?"));
            Assert.Equal(before + 1, recharge.orderNumLst == null ? 0 : recharge.orderNumLst.Count);
            Assert.False(ForceInputCtrl.IsActive());
            // The order goes, as the purchase test above counts the list's orders.
            recharge.orderNumLst.RemoveLast();
        }
    }

    /// <summary>
    /// The platform's settings (UNITY_PLATFORM Android, the platform type and SDK user) against a
    /// server stand-in; LogIn adds the game's objects the login scene runs with (Main's object with
    /// its scripts, NetService, LevelManagerLogin).
    /// </summary>
    sealed class PlatformSession : IDisposable
    {
        readonly GameServer server = new GameServer();
        readonly List<string> log = new List<string>();
        GameObject main;
        bool ownMain;
        MonoBehaviour[] mainScripts;
        GameObject level;
        readonly string oldPlatform = Environment.GetEnvironmentVariable("UNITY_PLATFORM");
        readonly string oldStreaming = Application.streamingAssetsPath;
        readonly string oldPersistent = Application.persistentDataPath;
        readonly string oldLoginServer = DownloadManager.loginServerInfo;
        readonly string oldUserId = PlatformSdkStandIn.UserId;
        readonly string persistent = Path.Combine(Path.GetTempPath(), "platform-test-" + Guid.NewGuid().ToString("N"));
        public readonly string UserId;
        public readonly int Port = StartTests.FreePort();

        public PlatformSession(int platformType)
        {
            server.Log += line => { lock (log) log.Add(line); };
            server.Start(Port);
            Directory.CreateDirectory(persistent);
            Application.persistentDataPath = persistent;
            Environment.SetEnvironmentVariable("UNITY_PLATFORM", "Android");
            DownloadManager.loginServerInfo = "http://127.0.0.1:" + Port + "/";
            UserId = "sdk-user-" + platformType;
            PlatformSdkStandIn.UserId = UserId;
            PlatformSdkStandIn.PlatformType = platformType;
            PlatformManager.activePlatform = null;
            LevelManagerLogin.curLoginState = LoginState.LS_NONE;
            LevelManagerLogin.userID = null;
        }

        /// <summary>The account login, as the login scene's choose-login panel starts it when it opens.</summary>
        public void LogIn()
        {
            AddGameObjects();
            LevelManagerLogin.GetInstance().AccountLogin();
            Host.Run(300, 15, () => LevelManagerLogin.curLoginState == LoginState.LS_LOGIN_SUCCESS);
            Assert.Equal(LoginState.LS_LOGIN_SUCCESS, LevelManagerLogin.curLoginState);
            Assert.True(ServerSaw("sdkUin=" + UserId + "&"));
            Assert.False(string.IsNullOrEmpty(LevelManagerLogin.userID));
        }

        /// <summary>The game's objects the login scene runs with, and the platform's wrapper.</summary>
        public void AddGameObjects()
        {
            // A Main left by an earlier start is used as it is; else one whose start is not run.
            if (Main.GetInstance() != null)
            {
                main = Main.GetInstance().gameObject;
            }
            else
            {
                main = new GameObject(PlatformSdkStandIn.CallbackObject);
                ownMain = true;
                main.AddComponent<Main>().enabled = false;
            }
            mainScripts = main.GetComponents<MonoBehaviour>();
            if (NetService.instance == null)
            {
                main.AddComponent<NetService>();
            }
            level = new GameObject("LevelManager");
            level.AddComponent<LevelManagerLogin>();
            PlatformManager.CreatePlatform();
            PlatformManager.InitPlatform();
        }

        public bool ServerSaw(string text)
        {
            lock (log) return log.Any(l => l.Contains(text));
        }

        public int ServerCount(string text)
        {
            lock (log) return log.Count(l => l.Contains(text));
        }

        public void Dispose()
        {
            server.Stop();
            UnityEngine.Object.Destroy(level);
            if (ownMain)
            {
                UnityEngine.Object.Destroy(main);
            }
            else if (main != null)
            {
                // The platform's callback scripts (and a NetService) this session added.
                foreach (MonoBehaviour added in main.GetComponents<MonoBehaviour>().Except(mainScripts))
                {
                    UnityEngine.Object.Destroy(added);
                }
            }
            PlayerLoop.RunFrame();
            PlatformManager.activePlatform = null;
            PlatformManager.platformType = PlatformManager.PLATFORM_NOPLATFORM;
            PlatformSdkStandIn.PlatformType = PlatformManager.PLATFORM_NOPLATFORM;
            PlatformSdkStandIn.UserId = oldUserId;
            Environment.SetEnvironmentVariable("UNITY_PLATFORM", oldPlatform);
            Application.streamingAssetsPath = oldStreaming;
            Application.persistentDataPath = oldPersistent;
            DownloadManager.loginServerInfo = oldLoginServer;
        }
    }
}
