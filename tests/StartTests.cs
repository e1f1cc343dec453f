using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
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
        string streaming = Path.Combine(Path.GetTempPath(), "start-test-" + Guid.NewGuid().ToString("N"));
        string oldStreaming = Application.streamingAssetsPath;
        string oldPersistent = Application.persistentDataPath;
        GameServer server = new GameServer();
        int port = FreePort();
        server.Start(port);
        try
        {
            Directory.CreateDirectory(Path.Combine(streaming, "persistent"));
            foreach (string f in Directory.GetFiles(Path.Combine(root, "Assets", "StreamingAssets")))
            {
                File.Copy(f, Path.Combine(streaming, Path.GetFileName(f)));
            }
            string setting = Path.Combine(streaming, AssetBundlePath.SETTING_FILE);
            File.WriteAllText(setting, File.ReadAllText(setting).Replace("127.0.0.1:" + GameServer.DefaultPort + "/", "127.0.0.1:" + port + "/"));
            Application.streamingAssetsPath = streaming;
            Application.persistentDataPath = Path.Combine(streaming, "persistent");

            // Splash, settings and server info, language and tables, then the login scene.
            Host.LoadFirstScene(Path.Combine(root, "start", "FirstScene.json"));
            Host.Run(3000, 60, () => Main.curState == GameState.GS_LOGIN && LevelManagerLogin.GetInstance() != null
                && LevelManagerLogin.curLoginState == LoginState.LS_CHOOSE_LOGIN_TYPE);
            Assert.Equal(GameState.GS_LOGIN, Main.curState);
            Assert.Equal(LoginState.LS_CHOOSE_LOGIN_TYPE, LevelManagerLogin.curLoginState);
            Assert.NotNull(StaticDataCenter.GetConstVO());
            Assert.NotEqual("LOGIN_PASSWORD_ERROR", StormLocalization.Get("LOGIN_PASSWORD_ERROR"));

            // Register as the register panel does; the login centre logs the new account in.
            LevelManagerLogin login = LevelManagerLogin.GetInstance();
            login.SetLoginState(LoginState.LS_NEW_LOGIN_REGIST, LoginCenterOpType.LOGIN_OP_USERREGISTER, "tester", "secret", string.Empty);
            Host.Run(600, 20, () => LevelManagerLogin.curLoginState == LoginState.LS_LOGIN_SUCCESS);
            Assert.Equal(LoginState.LS_LOGIN_SUCCESS, LevelManagerLogin.curLoginState);
            string userId = LevelManagerLogin.userID;

            // A wrong password: the login panel shows the centre's refusal and the game stays in login.
            login.SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
            Host.Run(10, 5, null);
            login.SetLoginState(LoginState.LS_NEW_LOGIN_REGIST, LoginCenterOpType.LOGIN_OP_NORMALOGIN, "tester", "wrong");
            Host.Run(600, 20, () => UINormalLoginpanel.UiPhone != null
                && UINormalLoginpanel.UiPhone.lblErrorNotice.text == StormLocalization.Get("LOGIN_PASSWORD_ERROR"));
            Assert.Equal(StormLocalization.Get("LOGIN_PASSWORD_ERROR"), UINormalLoginpanel.UiPhone.lblErrorNotice.text);
            Assert.Equal(GameState.GS_LOGIN, Main.curState);
            Assert.Equal(LoginState.LS_NEW_LOGIN_REGIST, LevelManagerLogin.curLoginState);

            // The right password, then entering the game server: the main city with the stand-in's role.
            login.SetLoginState(LoginState.LS_NEW_LOGIN_REGIST, LoginCenterOpType.LOGIN_OP_NORMALOGIN, "tester", "secret");
            Host.Run(600, 20, () => LevelManagerLogin.curLoginState == LoginState.LS_LOGIN_SUCCESS);
            Assert.Equal(userId, LevelManagerLogin.userID);
            UIPanelManagerLocal.instance.GetPanelCtrl<UILoginServerPanel>("Login/UILoginServerPanel").EnterGame();
            Host.Run(3000, 60, () => Main.curState == GameState.GS_CITY && !LoadingManager.IsLoading());
            Assert.Equal(GameState.GS_CITY, Main.curState);
            Assert.Equal("tester", RoleDataCenter.roleInfoData.roleInfoBean.name);
            Assert.Equal(long.Parse(userId), RoleDataCenter.roleInfoData.roleInfoBean.roleKey);
        }
        finally
        {
            server.Stop();
            Application.streamingAssetsPath = oldStreaming;
            Application.persistentDataPath = oldPersistent;
        }
    }

    static int FreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static string RepoRoot()
    {
        string dir = AppContext.BaseDirectory;
        while (dir != null && !File.Exists(Path.Combine(dir, "Game.csproj")))
        {
            dir = Path.GetDirectoryName(dir);
        }
        return dir;
    }
}
