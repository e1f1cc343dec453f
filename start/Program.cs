// The host's part of the program's start, as the engine does it: it makes the first scene's
// GameObject (FirstScene.json: Main and the scripts beside it, with their serialized values) and
// runs the engine stand-in's player loop. The engine's log goes to the console.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using GameServerStandIn;
using UnityEngine;

namespace GameStart
{
    public static class Host
    {
        /// <summary>FirstScene.json beside the program.</summary>
        public static string SceneFile
        {
            get { return Path.Combine(AppContext.BaseDirectory, "FirstScene.json"); }
        }

        /// <summary>Makes the first scene's GameObject; its scripts wake as the scene loads.</summary>
        public static GameObject LoadFirstScene(string file)
        {
            // The engine loads the game's scripts before its first scene.
            System.Reflection.Assembly.Load("Assembly-CSharp");
            AssetBundle scene = AssetBundle.LoadFromMemory(File.ReadAllBytes(file));
            GameObject go = (GameObject)UnityEngine.Object.Instantiate(scene.mainAsset);
            go.name = "Main";
            scene.Unload(false);
            return go;
        }

        /// <summary>Runs frames at about 30 a second until the frame count or the seconds are reached, the game quits, or done returns true.</summary>
        public static void Run(int frames, double seconds, Func<bool> done)
        {
            Stopwatch clock = Stopwatch.StartNew();
            for (int i = 0; i < frames && clock.Elapsed.TotalSeconds < seconds; i++)
            {
                PlayerLoop.RunFrame();
                if (Application.quitRequested || (done != null && done())) return;
                Thread.Sleep(33);
            }
        }

        /// <summary>
        /// The player on the login screens (--login NAME PASSWORD): types the account and password
        /// on the login panel and taps login, then, a second after the logged-in screen shows (the
        /// login's announcement opens over it by then), taps it to enter the game.
        /// With a platform's settings the platform's SDK signs in and the login panel does not
        /// open: only the logged-in screen is tapped.
        /// Returns the check for the run's end: in the main city, its load done.
        /// </summary>
        public static Func<bool> Player(string name, string password)
        {
            bool typed = false, entered = false;
            float shown = -1f;
            return () =>
            {
                UINormalLoginpanel panel = UINormalLoginpanel.UiPhone;
                if (!typed && panel != null && panel.gameObject.activeInHierarchy)
                {
                    panel.popupListAccount.inputAccount.value = name;
                    panel.inputPassword.value = password;
                    panel.OnLoginClicked();
                    typed = true;
                }
                else if (!entered && LevelManagerLogin.curLoginState == LoginState.LS_LOGIN_SUCCESS
                    && UIPanelManagerLocal.instance.IsPanelOpen("Login/UILoginServerPanel"))
                {
                    if (shown < 0f) shown = Time.unscaledTime;
                    if (Time.unscaledTime - shown >= 1f)
                    {
                        UIPanelManagerLocal.instance.GetPanelCtrl<UILoginServerPanel>("Login/UILoginServerPanel").EnterGame();
                        entered = true;
                    }
                }
                return global::Main.curState == GameState.GS_CITY && !LoadingManager.IsLoading();
            };
        }

        /// <summary>
        /// start [--frames N] [--seconds S] [--server [--port P]] [--login NAME PASSWORD]: N frames
        /// (default 900) or S seconds (default 60), whichever ends first; --server also runs the
        /// game server stand-in, on the port and notices of its settings; --login logs in as NAME
        /// and enters the main city, where the run ends.
        /// </summary>
        public static int Main(string[] args)
        {
            int frames = IntArg(args, "--frames", 900);
            int seconds = IntArg(args, "--seconds", 60);
            GameServer server = null;
            if (Array.IndexOf(args, "--server") >= 0)
            {
                server = new GameServer();
                server.Log += Console.WriteLine;
                server.NoticeFile = GameServer.NoticeSetting(args);
                server.Start(GameServer.PortSetting(args));
                Console.WriteLine("Game server stand-in on http://127.0.0.1:" + server.Port + "/");
            }
            try
            {
                LoadFirstScene(SceneFile);
                int login = Array.IndexOf(args, "--login");
                Run(frames, seconds, login >= 0 && login + 2 < args.Length ? Player(args[login + 1], args[login + 2]) : null);
                Console.WriteLine("Ran " + Time.frameCount + " frames, " + Time.realtimeSinceStartup.ToString("0.0") + " s; game state " + global::Main.curState + ".");
            }
            finally
            {
                if (server != null) server.Stop();
            }
            return 0;
        }

        static int IntArg(string[] args, string name, int fallback)
        {
            int i = Array.IndexOf(args, name);
            int value;
            return i >= 0 && i + 1 < args.Length && int.TryParse(args[i + 1], out value) ? value : fallback;
        }
    }
}
