using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using GameServerStandIn;
using GameStart;
using UnityEngine;
using Xunit;

/// <summary>
/// The game starts: Main on the first scene's object, under the player loop, against the game
/// server stand-in on a free port that the shipped Setting.txt (copied, its port changed) names.
/// </summary>
[Collection("Game")]
public class StartTests
{
    [Fact]
    public void TheGameStartsLogsInAndReachesTheCity()
    {
        string root = RepoRoot();
        string oldStreaming = Application.streamingAssetsPath;
        string oldPersistent = Application.persistentDataPath;
        GC_Load_Newguide_Msg oldGuide = BeginnersGuideLogic.guideData;
        GameServer server = new GameServer();
        GameObject main = null;
        IrregularObject building = null;
        GameObject icons = null;
        int port = FreePort();
        server.Start(port);
        try
        {
            UseShippedAssets(port);

            // Splash, settings and server info, language and tables, then the login scene's login panel.
            main = Host.LoadFirstScene(Path.Combine(root, "start", "FirstScene.json"));
            Host.Run(3000, 60, () => Main.curState == GameState.GS_LOGIN && UINormalLoginpanel.UiPhone != null
                && UINormalLoginpanel.UiPhone.gameObject.activeInHierarchy);
            Assert.True(UINormalLoginpanel.UiPhone.gameObject.activeInHierarchy);
            Assert.NotNull(StaticDataCenter.GetConstVO());
            Assert.NotEqual("LOGIN_PASSWORD_ERROR", StormLocalization.Get("LOGIN_PASSWORD_ERROR"));

            // Register on the register tab; the login centre logs the new account in.
            UINormalLoginpanel.UiPhone.OnRegistClicked();
            UINormalRegistpanel regist = UINormalRegistpanel.UiPhone;
            regist.inputAccount.value = "tester";
            regist.inputPassword.value = "secret";
            regist.inputPhoneNumber.value = "tester@example.com";
            regist.toggleAgreenment.value = true;
            regist.OnRegistClicked();
            Host.Run(600, 20, () => LevelManagerLogin.curLoginState == LoginState.LS_LOGIN_SUCCESS);
            Assert.Equal(LoginState.LS_LOGIN_SUCCESS, LevelManagerLogin.curLoginState);
            string userId = LevelManagerLogin.userID;

            // Change account, then a wrong password on the login tab: the centre's refusal shows and
            // the game stays in login.
            UILoginServerPanel serverPanel = UIPanelManagerLocal.instance.GetPanelCtrl<UILoginServerPanel>("Login/UILoginServerPanel");
            serverPanel.ChangeAccount();
            Host.Run(10, 5, () => UINormalLoginpanel.UiPhone.gameObject.activeInHierarchy);
            UINormalLoginpanel loginPanel = UINormalLoginpanel.UiPhone;
            Assert.Equal("tester", loginPanel.popupListAccount.inputAccount.value);
            loginPanel.inputPassword.value = "wrongpw";
            loginPanel.OnLoginClicked();
            Host.Run(600, 20, () => loginPanel.lblErrorNotice.text == StormLocalization.Get("LOGIN_PASSWORD_ERROR"));
            Assert.Equal(StormLocalization.Get("LOGIN_PASSWORD_ERROR"), loginPanel.lblErrorNotice.text);
            Assert.Equal(GameState.GS_LOGIN, Main.curState);
            Assert.NotEqual(LoginState.LS_LOGIN_SUCCESS, LevelManagerLogin.curLoginState);

            // The right password, then entering the game server: the main city with the stand-in's role.
            loginPanel.inputPassword.value = "secret";
            loginPanel.OnLoginClicked();
            Host.Run(600, 20, () => LevelManagerLogin.curLoginState == LoginState.LS_LOGIN_SUCCESS);
            Assert.Equal(userId, LevelManagerLogin.userID);
            serverPanel.EnterGame();
            Host.Run(3000, 60, () => Main.curState == GameState.GS_CITY && !LoadingManager.IsLoading());
            Assert.Equal(GameState.GS_CITY, Main.curState);
            Assert.False(LoadingManager.IsLoading());
            Assert.Equal("tester", RoleDataCenter.roleInfoData.roleInfoBean.name);
            Assert.Equal(long.Parse(userId), RoleDataCenter.roleInfoData.roleInfoBean.roleKey);

            // A tap on a city building locked while its function is closed (as the scene's touch
            // sends it): the function's tip shows on the first scene's tips, and a flying tip rises
            // from the fly-tip prefab.
            ServerReplies.Table<NewFunctionTemplateVODataCenter>(new NewFunctionTemplateVO { ID = FunctionID.FunctionID_22, clickTips = "DailyInstance_BoughtTimes" });
            building = new GameObject("CityKunLunMirror").AddComponent<IrregularObject>();
            building.buldingName = EmBuildingName.CityKunLunMirror;
            building.functionID = FunctionID.FunctionID_22;
            building.SetLockStatus(true);
            building.OnPressEvent(true);
            building.OnMouseClickEvent();
            PopTipsCtrl tip = UIPopTipsManager.instance.popTipsCtrl;
            Assert.True(tip.gameObject.activeInHierarchy);
            Assert.Equal("[ffffff]" + StormLocalization.Get("DailyInstance_BoughtTimes") + "[-]", tip.noticeST.text);
            // Tips popped before (by other tests, with no tips in the scene) fly first, one a frame.
            UIPopTipsManager.PopText("flying");
            Func<bool> flying = () => UIPopTipsManager.instance.GetComponentsInChildren<FlyTipsCtrl>().Any(f => f.isActived && f.noticeST.text == "[ffffff]flying[-]");
            Host.Run(200, 20, flying);
            Assert.True(flying());

            // An icon with its image row: the role's head on the city panel reaches its sprite.
            icons = ServerReplies.Table<IconImageDataDataCenter>(new IconImageData
            {
                imageID = RoleDataCenter.roleInfoData.roleInfoBean.image, atlasName = "atlas_touxiang", imageName = "head_1"
            }).gameObject;
            StaticDataCenterMgr._instance.dataCenterList.Add(icons);
            StaticDataCenter.InitDataMap();
            RoleGCHandler.GC_Update_FightPower(new GC_Update_FightPower_Msg { fightPower = 100 });
            MainCityUIPanel city = UIPanelManagerLocal.instance.GetPanelCtrl<MainCityUIPanel>(UIPanelDefine.MainCityPanel);
            Assert.Equal("head_1", city.roleImg.uiSprite.spriteName);
        }
        finally
        {
            // The icon table and the building this test added go; the image index is the
            // shipped tables' again.
            if (icons != null && StaticDataCenterMgr._instance.dataCenterList.Remove(icons))
            {
                StaticDataCenter.InitDataMap();
            }
            UnityEngine.Object.Destroy(icons);
            UnityEngine.Object.Destroy(building);
            CloseGame(main, oldGuide);
            server.Stop();
            Application.streamingAssetsPath = oldStreaming;
            Application.persistentDataPath = oldPersistent;
        }
    }

    /// <summary>The login centre serves its operator's notice file: the login opens the
    /// announcement with its notices, highest index first.</summary>
    [Fact]
    public void ALoginOpensTheAnnouncementWithTheOperatorsNotices()
    {
        GameServer server = new GameServer();
        server.NoticeFile = Path.GetTempFileName();
        File.WriteAllText(server.NoticeFile, "Notice_Old&Text_Old&1|Notice_New&Text_New&2");
        PlayGame(server, null, () =>
        {
            try
            {
                Host.Run(3000, 60, () => UINormalLoginpanel.UiPhone != null && UINormalLoginpanel.UiPhone.gameObject.activeInHierarchy);
                UINormalLoginpanel.UiPhone.popupListAccount.inputAccount.value = "reader";
                UINormalLoginpanel.UiPhone.inputPassword.value = "secret";
                UINormalLoginpanel.UiPhone.OnLoginClicked();
                Host.Run(600, 20, () => UIPanelManagerGlobal.instance.IsPanelOpen(UIPanelDefine.Announcement));
                Assert.True(UIPanelManagerGlobal.instance.IsPanelOpen(UIPanelDefine.Announcement));
                UIAnnouncementPanel panel = UIPanelManagerGlobal.instance.GetPanelCtrl<UIAnnouncementPanel>(UIPanelDefine.Announcement);
                Assert.Equal(new[] { "Notice_New", "Notice_Old" }, panel.contentList.itemList.ConvertAll(i => ((UIAnnouncementItem)i).titleLabel.text).ToArray());
            }
            finally
            {
                UIPanelManagerGlobal.instance.ClosePanel(UIPanelDefine.Announcement, true);
                GameSettingData.AnnouncementSave = null;
                File.Delete(server.NoticeFile);
            }
        });
    }

    /// <summary>A setting file without the region key (the region then defaults to 0): the start
    /// goes on past the settings to the login scene's login panel.</summary>
    [Fact]
    public void ASettingWithoutARegionStillStartsToTheLogin()
    {
        PlayGame(new GameServer(), () =>
        {
            string setting = Path.Combine(Application.streamingAssetsPath, AssetBundlePath.SETTING_FILE);
            File.WriteAllLines(setting, File.ReadAllLines(setting).Where(l => !l.StartsWith("regionID=")));
        }, () =>
        {
            Host.Run(3000, 60, () => Main.curState == GameState.GS_LOGIN && UINormalLoginpanel.UiPhone != null
                && UINormalLoginpanel.UiPhone.gameObject.activeInHierarchy);
            Assert.Equal(GameState.GS_LOGIN, Main.curState);
            Assert.True(UINormalLoginpanel.UiPhone.gameObject.activeInHierarchy);
        });
    }

    /// <summary>A plain phone number on the phone register tab asks the login centre for a
    /// verification code, then registers with it.</summary>
    [Fact]
    public void APhoneNumberAsksForACodeAndRegisters()
    {
        GameServer server = new GameServer();
        string asked = "";
        server.Log += line => { lock (server) asked += line + "\n"; };
        // The login panel an earlier start left is not this start's.
        PlayGame(server, () => UINormalLoginpanel.UiPhone = null, () =>
        {
            Host.Run(3000, 60, () => UINormalLoginpanel.UiPhone != null && UINormalLoginpanel.UiPhone.gameObject.activeInHierarchy);
            UILoginAndRegistpanel tabs = UIPanelManagerLocal.instance.GetPanelCtrl<UILoginAndRegistpanel>("Login/LoginAndRegistpanel");
            tabs.uiTab.SelectTab(2);
            UIPhoneRegistpanel phone = tabs.phoneRegistPanel;
            phone.inputPhoneNumber.value = "13800138000";
            phone.OnSendVarifyCodeClicked();
            Func<string, bool> sent = page => { lock (server) return asked.Contains(page + "?bindPhone=13800138000&"); };
            Host.Run(600, 20, () => sent("registerFetchIdentifyCode.py"));
            Assert.True(sent("registerFetchIdentifyCode.py"), phone.lblErrorNotice.text);

            phone.inputVarifyCode.value = "1234";
            phone.inputPassword.value = "secret1";
            phone.toggleAgreenment.value = true;
            phone.OnRegistClicked();
            Host.Run(600, 20, () => sent("newPhoneRegister.py"));
            Assert.True(sent("newPhoneRegister.py"), phone.lblErrorNotice.text);
        });
    }

    /// <summary>A file downloaded again (a smaller size now) replaces its line in the resource list
    /// kept in the persistent folder; the list holds the new line and nothing after it.</summary>
    [Fact]
    public void ADownloadedFileReplacesItsLineInTheKeptResourceList()
    {
        string kept = LoadResourceLists("<20>\n", "<20>\nRes/extra.unity3d@abcdef@12345\n", resources =>
        {
            resources.ReplaceLocalRes("extra.unity3d", new byte[] { 1 },
                new AssetSheetOneLine { path = "Res/", fileName = "extra.unity3d", md5 = "ef", size = 1 }, "20");
            PlayerLoop.RunFrame();
        });
        Assert.Equal("<20>\nRes/extra.unity3d@ef@1\n", kept);
    }

    /// <summary>The bundled resource list is newer than the kept one: the kept list's version tag
    /// becomes the bundled version, a shorter one too, and its lines stay as they were.</summary>
    [Theory]
    [InlineData("<10>\nRes/extra.unity3d@ab10cd@5\n", "<20>\nRes/extra.unity3d@ab10cd@5\n")]
    [InlineData("<100>\nRes/extra.unity3d@abcd@5\n", "<20>\nRes/extra.unity3d@abcd@5\n")]
    public void TheKeptResourceListTakesTheNewerBundledVersion(string keptList, string expected)
    {
        Assert.Equal(expected, LoadResourceLists("<20>\nRes/other.unity3d@ff@1\n", keptList, null));
    }

    /// <summary>The resource lists load as the start loads them, the bundled one from a new
    /// streaming folder, the kept one from its "persistent" folder; then steps run on the loaded
    /// manager, and the kept list's text is returned. The folders and the resource map are what
    /// they were after.</summary>
    static string LoadResourceLists(string packageList, string keptList, Action<ResourceManager> steps)
    {
        string oldStreaming = Application.streamingAssetsPath;
        string oldPersistent = Application.persistentDataPath;
        var oldMap = new System.Collections.Generic.Dictionary<string, AssetSheetOneLine>(ResourceManager.finalResMap);
        string streaming = Path.Combine(Path.GetTempPath(), "res-test-" + Guid.NewGuid().ToString("N"));
        string persistent = Path.Combine(streaming, "persistent");
        Directory.CreateDirectory(persistent);
        GameObject host = new GameObject("Main");
        try
        {
            Application.streamingAssetsPath = streaming;
            Application.persistentDataPath = persistent;
            File.WriteAllText(Path.Combine(streaming, "IOSHDmd5.txt"), packageList);
            File.WriteAllText(Path.Combine(persistent, "IOSHDmd5.txt"), keptList);
            ResourceManager resources = host.AddComponent<ResourceManager>();
            bool loaded = false;
            resources.StartCoroutine(resources.LoadPackageVersion(() =>
                resources.StartCoroutine(resources.LoadPersistentVersion(() => loaded = true))));
            Host.Run(100, 10, () => loaded);
            Assert.True(loaded);
            steps?.Invoke(resources);
            return File.ReadAllText(Path.Combine(persistent, "IOSHDmd5.txt"));
        }
        finally
        {
            UnityEngine.Object.Destroy(host);
            PlayerLoop.RunFrame();
            ResourceManager.finalResMap.Clear();
            foreach (var kvp in oldMap)
            {
                ResourceManager.finalResMap.Add(kvp.Key, kvp.Value);
            }
            Application.streamingAssetsPath = oldStreaming;
            Application.persistentDataPath = oldPersistent;
            Directory.Delete(streaming, true);
        }
    }

    /// <summary>The game starts from the first scene against the server, started here on a free
    /// port, with the shipped assets, which setUp may change first; the steps run, then the game
    /// closes, the server stops and the asset folders are what they were.</summary>
    static void PlayGame(GameServer server, Action setUp, Action steps)
    {
        string oldStreaming = Application.streamingAssetsPath;
        string oldPersistent = Application.persistentDataPath;
        GC_Load_Newguide_Msg oldGuide = BeginnersGuideLogic.guideData;
        GameObject main = null;
        int port = FreePort();
        server.Start(port);
        try
        {
            UseShippedAssets(port);
            setUp?.Invoke();
            main = Host.LoadFirstScene(Path.Combine(RepoRoot(), "start", "FirstScene.json"));
            steps();
        }
        finally
        {
            CloseGame(main, oldGuide);
            server.Stop();
            Application.streamingAssetsPath = oldStreaming;
            Application.persistentDataPath = oldPersistent;
        }
    }

    /// <summary>The shipped StreamingAssets copied to a new folder, its Setting.txt naming the
    /// server stand-in on the port, and that folder's "persistent" as the persistent folder.</summary>
    internal static void UseShippedAssets(int port)
    {
        string streaming = Path.Combine(Path.GetTempPath(), "start-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(streaming, "persistent"));
        foreach (string f in Directory.GetFiles(Path.Combine(RepoRoot(), "Assets", "StreamingAssets")))
        {
            File.Copy(f, Path.Combine(streaming, Path.GetFileName(f)));
        }
        string setting = Path.Combine(streaming, AssetBundlePath.SETTING_FILE);
        File.WriteAllText(setting, File.ReadAllText(setting).Replace("127.0.0.1:" + GameServer.DefaultPort + "/", "127.0.0.1:" + port + "/"));
        Application.streamingAssetsPath = streaming;
        Application.persistentDataPath = Path.Combine(streaming, "persistent");
    }

    /// <summary>The game closes: the player logs out, the guide state is what it was before the
    /// server sent its own, and the game's object goes with the log handler Main hooked and the
    /// flying tips' turn (a tip cut off in flight would hold the next game's tips).</summary>
    internal static void CloseGame(GameObject main, GC_Load_Newguide_Msg oldGuide)
    {
        BeginnersGuideLogic.OnLogout();
        BeginnersGuideLogic.guideData = oldGuide;
        UnityEngine.Object.Destroy(main);
        PlayerLoop.RunFrame();
        UIPopTipsManager.CheckNext();
        typeof(Application).GetField("logMessageReceived", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    internal static int FreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    internal static string RepoRoot()
    {
        string dir = AppContext.BaseDirectory;
        while (dir != null && !File.Exists(Path.Combine(dir, "Game.csproj")))
        {
            dir = Path.GetDirectoryName(dir);
        }
        return dir;
    }
}
