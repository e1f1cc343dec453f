using System.Collections.Generic;
using Xunit;

// Core services as the game joins them.
[Collection("Game")]
public class CoreTests
{
    static byte[] ReplyBytes(GC_Show_BlackMarketeer_Msg reply)
    {
        MsgWriter w = new MsgWriter();
        reply.Write(w);
        w.Flush();
        return w.ms.ToArray();
    }

    static void ServerReplies(GC_Show_BlackMarketeer_Msg reply)
    {
        // 12108 is the black marketeer's show reply.
        new BlackMarketeerGCMessage().GetObservers()[12108](GCMessage.ObtainReader(ReplyBytes(reply)));
    }

    static GC_Show_BlackMarketeer_Msg Reply(int feedback, int refreshTimes, int freeRefreshTimes)
    {
        GC_Show_BlackMarketeer_Msg reply = new GC_Show_BlackMarketeer_Msg();
        reply.feedback = feedback;
        reply.refreshTimes = refreshTimes;
        reply.freeRefreshTimes = freeRefreshTimes;
        return reply;
    }

    // Job: a panel asks for data, its request goes out once, and its callback gets the server's reply.
    [Fact]
    public void RequestedDataIsSentOnceAndTheReplyReachesTheCallback()
    {
        DynamicDataCenter.RemoveAllData();
        List<int> sent = new List<int>();
        System.Action<MsgWriter> oldSender = MsgWriter.packageSender;
        MsgWriter.packageSender = w => sent.Add(w.messageID);
        try
        {
            List<object[]> calls = new List<object[]>();
            DynamicDataCenter.RequestData(EmDataType.MYSTERY_SHOP_SHOW, p => calls.Add(p));
            BlackMarketeerCGMessage.CG_Show_BlackMarketeer(true);

            Assert.Equal(new[] { 12106 }, sent);
            Assert.Empty(calls);

            ServerReplies(Reply(0, 3, 7));

            Assert.Single(calls);
            GC_Show_BlackMarketeer_Msg got = (GC_Show_BlackMarketeer_Msg)calls[0][0];
            Assert.Equal(3, got.refreshTimes);
            Assert.Equal(7, got.freeRefreshTimes);
        }
        finally
        {
            MsgWriter.packageSender = oldSender;
        }
    }

    // A callback, asked for with the lasting flag or without, hears each reply until it is
    // removed; a reply with an error code reaches none.
    [Fact]
    public void CallbackHearsEachReplyUntilRemoved()
    {
        DynamicDataCenter.RemoveAllData();
        int plain = 0;
        int lasting = 0;
        DynamicDataCenter.DataReceiveDelegate plainCallback = p => plain++;
        DynamicDataCenter.RequestData(EmDataType.MYSTERY_SHOP_SHOW, plainCallback);
        DynamicDataCenter.RequestData(EmDataType.MYSTERY_SHOP_SHOW, p => lasting++, true);

        ServerReplies(Reply(11, 1, 1));
        Assert.Equal(0, plain);
        Assert.Equal(0, lasting);

        ServerReplies(Reply(0, 1, 1));
        ServerReplies(Reply(0, 2, 1));
        Assert.Equal(2, plain);
        Assert.Equal(2, lasting);

        DynamicDataCenter.RemoveCallBack(EmDataType.MYSTERY_SHOP_SHOW, plainCallback);
        ServerReplies(Reply(0, 3, 1));
        Assert.Equal(2, plain);
        Assert.Equal(3, lasting);
    }

    // Once data has come, a later request is called at once to draw from it, but the kept reply
    // is not handed over again as if it had just come (a daily challenge's reply would start
    // another fight).
    [Fact]
    public void RequestAfterTheReplyIsCalledWithoutTheKeptReply()
    {
        DynamicDataCenter.RemoveAllData();
        ServerReplies(Reply(0, 5, 9));
        object[] got = null;
        DynamicDataCenter.RequestData(EmDataType.MYSTERY_SHOP_SHOW, p => got = p);
        Assert.Empty(got);

        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.MYSTERY_SHOP_SHOW);
        got = null;
        DynamicDataCenter.RequestData(EmDataType.MYSTERY_SHOP_SHOW, p => got = p);
        Assert.Null(got);
    }

    // Job: the language pack is loaded and read in at start; a key with no entry shows as the key.
    [Fact]
    public void LanguagePackGivesTextsAndUnknownKeysStayKeys()
    {
        string old = UnityEngine.Resources.folder;
        UnityEngine.Resources.folder = System.IO.Path.Combine(RepoRoot(), "Assets", "Resources");
        try
        {
            bool called = false;
            StormLocalization.instance.LoadLanguageAsset(() => { called = true; StormLocalization.Init(); });
            Assert.True(called);
            Assert.Equal("账号太短", StormLocalization.Get("Account_Length_Short"));
            Assert.Equal("No_Such_Key_123", StormLocalization.Get("No_Such_Key_123"));

            StormLocalization.InitGameUpdateLanguage(System.Text.Encoding.UTF8.GetBytes("Retry = again\nLine = a\\nb\n"));
            Assert.Equal("again", StormLocalization.GetGULK("Retry"));
            Assert.Equal("a\nb", StormLocalization.GetGULK("Line"));
            Assert.Equal("账号太短", StormLocalization.GetGULK("Account_Length_Short"));
        }
        finally
        {
            UnityEngine.Resources.folder = old;
        }
    }

    static string RepoRoot()
    {
        string dir = System.AppContext.BaseDirectory;
        while (dir != null && !System.IO.File.Exists(System.IO.Path.Combine(dir, "Game.csproj")))
        {
            dir = System.IO.Path.GetDirectoryName(dir);
        }
        return dir;
    }

    // Job: a panel opened by path through the global manager runs its _OnOpen with the params, and closes.
    [Fact]
    public void GlobalManagerOpensAPanelByPathWithItsParamsAndClosesIt()
    {
        StormLocalization.InitGameUpdateLanguage(System.Text.Encoding.UTF8.GetBytes(""));
        UILogPanel panel = UIPanelManagerGlobal.instance.OpenPanel("Global/UILogPanel", LogPanelType.type_01, "Some notice", null, "", "") as UILogPanel;

        Assert.NotNull(panel);
        Assert.True(panel.isUIActive);
        Assert.Equal("Some notice", panel.logPanelType01.logText.text);
        Assert.Same(panel, UIPanelManagerGlobal.instance.TryGetPanel("Global/UILogPanel"));

        if (UIRoot.list.Count == 0)
        {
            new UnityEngine.GameObject("UI Root").AddComponent<UIRoot>();
        }
        panel.CloseClick();
        for (int i = 0; i < 10; i++)
        {
            UnityEngine.PlayerLoop.RunFrame();
        }
        Assert.False(panel.isUIActive);
        Assert.False(UIPanelManagerGlobal.instance.IsPanelOpen("Global/UILogPanel"));

        // The no-network notice's OK opens it again while the network is still down (the same
        // panel, opened from its own OK); once the network is back, OK closes it.
        global::ServerReplies.Start();
        int state = DownloadManager.state;
        try
        {
            DownloadManager.state = DownloadManager.STATE_PREENTERGAME;
            NetService.isNetAvaliable = false;
            NetService.instance.ShowNetInavaliable();
            Assert.True(panel.isUIActive);
            UICamera.Click(panel.logPanelType01.OKBtn.gameObject);
            Assert.True(panel.isUIActive);
            Assert.Equal(StormLocalization.Get("NO_network"), panel.logPanelType01.logText.text);

            NetService.isNetAvaliable = true;
            UICamera.Click(panel.logPanelType01.OKBtn.gameObject);
            Assert.False(panel.isUIActive);
        }
        finally
        {
            DownloadManager.state = state;
            UIPanelManagerGlobal.instance.ClosePanel("Global/UILogPanel");
        }
    }

    // Rule (Main.OpenChangeScenePanel): a panel set for the scene change opens once.
    [Fact]
    public void ChangeScenePanelOpensOnceWithItsParams()
    {
        Main.SetChangeScenePanel("Global/UILogPanel", LogPanelType.type_01, "After load", null, "", "");
        Main.OpenChangeScenePanel();
        UILogPanel panel = UIPanelManagerLocal.instance.TryGetPanel("Global/UILogPanel") as UILogPanel;
        Assert.True(panel.isUIActive);
        Assert.Equal("After load", panel.logPanelType01.logText.text);

        UIPanelManagerLocal.instance.ClosePanel("Global/UILogPanel");
        Main.OpenChangeScenePanel();
        Assert.False(panel.isUIActive);
    }

    // Rule (LoadingManager): while a load runs, another is refused.
    [Fact]
    public void SecondLoadIsRefusedWhileOneRuns()
    {
        new UnityEngine.GameObject("AssetBundleLoader").AddComponent<AssetBundleLoader>();
        LoadingManager.GetInstance().StartLoad("City");
        Assert.True(LoadingManager.IsLoading());
        int step = LoadingManager.loadingStep;
        LoadingManager.GetInstance().FastLoad();
        Assert.Equal(step, LoadingManager.loadingStep);
        for (int i = 0; i < 100 && LoadingManager.IsLoading(); i++)
        {
            UnityEngine.PlayerLoop.RunFrame();
        }
        Assert.False(LoadingManager.IsLoading());
    }
}
