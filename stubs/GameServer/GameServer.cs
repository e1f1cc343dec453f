// Stand-in for the game's server side, which is not rebuilt: the account/login centre (the .py
// pages of Config.cs and the server-info page the shipped Setting.txt names) and the game server
// (checkLogin and the /hr message endpoint NetService posts to), over plain HTTP on 127.0.0.1.
// The platform SDKs' sign-in pages take the SDK's user id; the order page hands out order numbers;
// the notice page serves the operator's notice file.
// Replies use the formats the client's parsers read (DownloadManager.SetServerInfos,
// LevelManagerLogin's handlers, NetService.ReceiveMsgFromServer) and the game's own message
// classes, MsgWriter/MsgReader and DataHelper. Accounts live in memory only.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace GameServerStandIn
{
    public class GameServer
    {
        /// <summary>The port the shipped Setting.txt points at.</summary>
        public const int DefaultPort = 8610;
        public const int ServerId = 1;

        class Account
        {
            public long id;
            public string name;
            public string password;
            public string code;
        }

        readonly Dictionary<string, Account> accountsByName = new Dictionary<string, Account>();
        readonly Dictionary<string, Account> accountsById = new Dictionary<string, Account>();
        readonly object sync = new object();
        long nextId = 10001;
        int nextOrder;
        HttpListener listener;
        Thread thread;

        public int Port { get; private set; }

        /// <summary>The operator's notice file, whose text the notice page serves; null: no notices.</summary>
        public string NoticeFile { get; set; }

        /// <summary>Text of each request served, for the log.</summary>
        public event Action<string> Log;

        /// <summary>Listens on http://127.0.0.1:port/ until Stop.</summary>
        public void Start(int port)
        {
            Port = port;
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true, Name = "GameServer" };
            thread.Start();
        }

        public void Stop()
        {
            if (listener == null) return;
            listener.Close();
            listener = null;
            thread.Join(2000);
        }

        /// <summary>The port from "--port N", else the GAME_SERVER_PORT environment setting, else DefaultPort.</summary>
        public static int PortSetting(string[] args)
        {
            int i = Array.IndexOf(args, "--port");
            string value = i >= 0 && i + 1 < args.Length ? args[i + 1] : Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
            int port;
            return int.TryParse(value, out port) ? port : DefaultPort;
        }

        /// <summary>The notice file from "--notices FILE", else the GAME_SERVER_NOTICES environment setting, else null.</summary>
        public static string NoticeSetting(string[] args)
        {
            int i = Array.IndexOf(args, "--notices");
            string value = i >= 0 && i + 1 < args.Length ? args[i + 1] : Environment.GetEnvironmentVariable("GAME_SERVER_NOTICES");
            return string.IsNullOrEmpty(value) ? null : value;
        }

        public static void Main(string[] args)
        {
            GameServer server = new GameServer();
            server.Log += Console.WriteLine;
            server.NoticeFile = NoticeSetting(args);
            server.Start(PortSetting(args));
            Console.WriteLine("Game server stand-in on http://127.0.0.1:" + server.Port + "/ (Ctrl+C stops it)");
            using (ManualResetEvent stop = new ManualResetEvent(false))
            {
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
            server.Stop();
        }

        void Serve()
        {
            HttpListener l = listener;
            while (l != null && l.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = l.GetContext(); }
                catch (Exception) { return; }
                try { Handle(ctx); }
                catch (Exception e)
                {
                    if (Log != null) Log("GameServer: " + e);
                    try { ctx.Response.StatusCode = 500; ctx.Response.Close(); } catch (Exception) { }
                }
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            string page = path.Substring(path.LastIndexOf('/') + 1);
            NameValueCollection q = ctx.Request.QueryString;
            if (Log != null) Log("GameServer <- " + ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery);
            if (page == "hr")
            {
                byte[] body;
                using (MemoryStream ms = new MemoryStream())
                {
                    ctx.Request.InputStream.CopyTo(ms);
                    body = ms.ToArray();
                }
                Reply(ctx, MessageReply(q["uid"], body), "application/octet-stream");
                return;
            }
            string text = PageReply(page, q, ctx.Response);
            if (text == null)
            {
                ctx.Response.StatusCode = 404;
                ctx.Response.Close();
                return;
            }
            if (Log != null) Log("GameServer -> " + text);
            Reply(ctx, Encoding.UTF8.GetBytes(text), "text/plain; charset=utf-8");
        }

        static void Reply(HttpListenerContext ctx, byte[] data, string type)
        {
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.Close();
        }

        string Base { get { return "http://127.0.0.1:" + Port + "/"; } }

        /// <summary>The text pages, or null for a page the stand-in doesn't serve.</summary>
        string PageReply(string page, NameValueCollection q, HttpListenerResponse response)
        {
            switch (page)
            {
                case "clientServerInfo.py":
                    // code;login;resource;statistics;resourceBranch;appVersion;?;downloadUrl;size;whiteName
                    // (no newer app version is offered).
                    return "100;" + Base + ";" + Base + "res/;" + Base + ";" + (q["clientBatch"] ?? "") + ";;;;;";
                case "clientGameServerData.py":
                    // 200 then one game server: id,name,host,port,state,reserved.
                    return "200;" + ServerId + ",Local,127.0.0.1," + Port + ",1,0";
                case "login.py":
                    return Login(q["userName"], q["passWord"]);
                case "registered.py":
                    return Register(q["userName"], q["passWord"], q["confirmPassWord"]);
                case "newQuickerData.py":
                    return Success(NewAccount("Guest" + nextId, string.Empty));
                case "clientNotice.py":
                    // The notices as the operator wrote them: title&text&index&type&picture, '|' between notices.
                    return NoticeFile == null ? null : File.ReadAllText(NoticeFile).Trim();
                case "checkLogin":
                    return CheckLogin(q["uid"], q["usercode"], response);
                case "activeIDFA.py":
                case "flowUser.py":
                case "exceptionInfo.py":
                case "clientTimeout.py":
                    return "0";
                case "chargeOrderServlet.py":
                    // An order number only: payment itself goes through the platform's billing.
                    return (int)EmPayOrderReturnCode.CHARGEORDER_SUCC + "&" + Interlocked.Increment(ref nextOrder);
            }
            // A platform SDK's sign-in page (login*.py with the SDK's user id and token).
            if (page.StartsWith("login") && !string.IsNullOrEmpty(q["sdkUin"]) && !string.IsNullOrEmpty(q["sdkToken"]))
            {
                return SdkLogin(page, q["sdkUin"], q["sdkToken"]);
            }
            return null;
        }

        /// <summary>One account per platform page and SDK user id, named after the user id.</summary>
        string SdkLogin(string page, string sdkUin, string sdkToken)
        {
            lock (sync)
            {
                Account a;
                if (!accountsByName.TryGetValue(page + "|" + sdkUin, out a))
                {
                    a = NewAccount(sdkUin, sdkToken, page + "|" + sdkUin);
                }
                return Success(a);
            }
        }

        string Login(string name, string password)
        {
            if (string.IsNullOrEmpty(name)) return ((int)EmErrorNotice.LOGIN_USERNAME_CANNOT_NULL).ToString();
            if (string.IsNullOrEmpty(password)) return ((int)EmErrorNotice.LOGIN_PASSWORD_CANNOT_NULL).ToString();
            lock (sync)
            {
                Account a;
                if (!accountsByName.TryGetValue(name, out a)) return Success(NewAccount(name, password));
                if (a.password != password) return ((int)EmErrorNotice.LOGIN_PASSWORD_ERROR).ToString();
                return Success(a);
            }
        }

        string Register(string name, string password, string confirm)
        {
            if (string.IsNullOrEmpty(name)) return ((int)EmErrorNotice.REGISTER_USERNAME_CANNOT_NULL).ToString();
            if (string.IsNullOrEmpty(password)) return ((int)EmErrorNotice.REGISTER_PASSWORD_CANNOT_NULL).ToString();
            if (password != confirm) return ((int)EmErrorNotice.REGISTER_CONFIRMPASSWORD_DIFFERENT).ToString();
            lock (sync)
            {
                if (accountsByName.ContainsKey(name)) return ((int)EmErrorNotice.REGISTER_USENAME_USED).ToString();
                return Success(NewAccount(name, password));
            }
        }

        /// <summary>A new account, kept by key (its name when none is given) and by its id.</summary>
        Account NewAccount(string name, string password, string key = null)
        {
            lock (sync)
            {
                Account a = new Account { id = nextId++, name = name, password = password, code = Guid.NewGuid().ToString("N") };
                accountsByName[key ?? name] = a;
                accountsById[a.id.ToString()] = a;
                return a;
            }
        }

        /// <summary>Login-centre success: code&amp;userID&amp;userCode.</summary>
        static string Success(Account a)
        {
            return (int)EmErrorNotice.LOGIN_SUCC + "&" + a.id + "&" + a.code;
        }

        string CheckLogin(string uid, string code, HttpListenerResponse response)
        {
            Account a = Find(uid);
            if (a == null || a.code != code) return ((int)EmErrorNotice.PLATFORM_FAIL).ToString();
            response.Headers.Add("Set-Cookie", "JSESSIONID=" + a.code + "; Path=/");
            // code&&&guest&uniqueId&compress&encode: messages are compressed and encoded.
            return (int)EmErrorNotice.LOGIN_SUCC + "&&&" + (a.password.Length == 0 ? 1 : 0) + "&" + a.id + "&1&1";
        }

        Account Find(string uid)
        {
            if (uid == null) return null;
            lock (sync)
            {
                Account a;
                return accountsById.TryGetValue(uid, out a) ? a : null;
            }
        }

        /// <summary>
        /// One /hr post, as NetService.GetAyncRequestMsg builds it (compressed, then encoded): the
        /// request (short serial, ushort length, short message ID, body) and the pending-serial
        /// trailer. The reply, compressed and encoded the same way: short serial, byte count, then
        /// per message an int length (6 header bytes included), a short message ID and the body.
        /// </summary>
        byte[] MessageReply(string uid, byte[] post)
        {
            byte[] decoded = DataHelper.Decode(post, post.Length);
            byte[] plain = DataHelper.uncompress(decoded, decoded.Length);
            if (plain == null) return new byte[0];
            MsgReader reader = new MsgReader(plain);
            short serial = reader.readShort();
            reader.readShort();
            short messageId = reader.readShort();
            if (Log != null) Log("GameServer <- message " + messageId + " serial " + serial);

            List<KeyValuePair<short, MsgWriter>> replies = new List<KeyValuePair<short, MsgWriter>>();
            Account a = Find(uid);
            if (messageId == NetMessageType.CG_Key)
            {
                // No key pair: the encoding keeps using the serial's byte as its key.
                replies.Add(Body(NetMessageType.GC_Key, w => new GC_Key_Msg().Write(w)));
            }
            else if (messageId == NetMessageType.CG_Sys_GetTime)
            {
                replies.Add(Body(NetMessageType.GC_System_Time, w => ServerTime().Write(w)));
            }
            else if (messageId == NetMessageType.CG_Loading_Role && a != null)
            {
                GC_Loading_Role_Msg role = new GC_Loading_Role_Msg();
                role.roleInfoBean.roleKey = a.id;
                role.roleInfoBean.name = a.name;
                role.roleInfoBean.lv = 1;
                role.roleInfoBean.creatTime = NowMs();
                replies.Add(Body(NetMessageType.GC_Loading_Role, w => role.Write(w)));
                // Past every guide step, so entering goes to the city rather than the newbie wave.
                replies.Add(Body(NetMessageType.GC_Load_Newguide, w => new GC_Load_Newguide_Msg { step = 9999 }.Write(w)));
                replies.Add(Body(NetMessageType.GC_System_Time, w => ServerTime().Write(w)));
                replies.Add(Body(NetMessageType.GC_Enter_Game, w => new GC_Enter_Game_Msg().Write(w)));
            }

            MsgWriter reply = new MsgWriter();
            reply.writeShort(serial);
            reply.writeByte((byte)replies.Count);
            foreach (KeyValuePair<short, MsgWriter> r in replies)
            {
                byte[] body = r.Value.ms.ToArray();
                reply.writeInt(body.Length + 6);
                reply.writeShort(r.Key);
                reply.writeBytes(body);
            }
            reply.Flush();
            byte[] packed = DataHelper.compress(reply.ms.GetBuffer(), (int)reply.ms.Length);
            return DataHelper.Encode(packed, packed.Length, (byte)serial);
        }

        static KeyValuePair<short, MsgWriter> Body(short id, Action<MsgWriter> write)
        {
            MsgWriter w = new MsgWriter();
            write(w);
            w.Flush();
            return new KeyValuePair<short, MsgWriter>(id, w);
        }

        static GC_System_Time_Msg ServerTime()
        {
            TimeSpan offset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
            return new GC_System_Time_Msg
            {
                time = NowMs(),
                timeZone = "GMT" + (offset < TimeSpan.Zero ? "-" : "+") + offset.ToString(@"hh\:mm"),
            };
        }

        static long NowMs()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}
