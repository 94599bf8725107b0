/*
 * Drives the game's start on the test engine against the collection's server.
 * Host.CreateLoginScene starts the login scene, RunUntil polls until the packaged Lua has recorded
 * a call of LoginMain.InitUI in a new Lua state, and Called reads the arguments that Lua kept in
 * Util.calls. Update tests build a second server on a copied data folder whose version
 * NextServerVersion raises to 1.13|3, and run it in a using block so that it holds UNITY_HOSTS
 * only for that test. Device and SDK tests take a disabled LoginMain from LoginObject, define
 * small Lua tables in place of the packaged ones, and deliver messages through Send. Dispose puts
 * back the environment variables and statics that the tests change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Threading;
using FairyGUI;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
    /// <summary>The program's start through LoginMain on the stand-ins, and the shop.</summary>
    [Collection("server")]
    public class StartLoginTests : EngineTest, IDisposable
    {
        /// <summary>
        /// Files for the default platform unpack under this folder, while the phone test looks in
        /// its own folder from its own process.
        /// </summary>
        static readonly string Platform = Application.persistentDataPath + "/WindowsPlayer/";
        readonly StandInServer _server;
        /// <summary>
        /// Read when each test class instance is built, after the collection's server has set it,
        /// so Dispose can restore it for tests that blank UNITY_HOSTS or start a second server.
        /// </summary>
        readonly string _hosts = Environment.GetEnvironmentVariable("UNITY_HOSTS");
        /// <summary>
        /// Every engine log line lands here, because some output only reaches the log, such as
        /// Application.OpenURL and the push callbacks.
        /// </summary>
        readonly List<string> _log = new List<string>();

        public StartLoginTests(StandInServer server)
        {
            _server = server;
            Application.RegisterLogCallback((line, stack, type) => _log.Add(line));
        }

        public void Dispose()
        {
            // Unhooked so that the next test's engine lines do not go into this instance's list.
            Application.RegisterLogCallback(null);
            // Cleared so that the default platform, network and channel apply to the next test
            // again.
            foreach (string setting in new[] { "UNITY_PLATFORM", "UNITY_NETWORK", "UNITY_CHANNEL_ID" })
            {
                Environment.SetEnvironmentVariable(setting, null);
            }
            Environment.SetEnvironmentVariable("UNITY_HOSTS", _hosts);
            AndroidCall.channelID = "{4ff036a1-3254eafe}";
            InitData.version = "1.13";
        }

        static LuaState LuaNow
        {
            // Fetched on each use, since every start of the login scene puts in a new LuaManager
            // with its own state.
            get { return AppFacade.Instance.GetManager<LuaManager>("LuaManager").lua; }
        }

        /// <summary>The arguments of the latest call from C# of the packaged Lua function, or null.</summary>
        static object[] Called(string name)
        {
            LuaState lua = LuaNow;
            // Util.calls holds, for each function name, a table of its arguments and their count
            // n; copying both into globals lets C# read them by name.
            lua.DoString("_c = Util.calls['" + name + "'] _n = _c and _c.n");
            if (lua["_n"] == null)
            {
                return null;
            }
            // Lua numbers come back boxed as double, so n is unboxed as double before the cast;
            // for a call with three arguments the array has length 3.
            object[] args = new object[(int)(double)lua["_n"]];
            for (int i = 0; i < args.Length; i++)
            {
                // Lua tables count from 1, so element i of the array is _c[i + 1], and each one is
                // passed back through the global _a.
                lua.DoString("_a = _c[" + (i + 1) + "]");
                args[i] = lua["_a"];
            }
            return args;
        }

        /// <summary>The host's login scene, started until Lua's LoginMain.InitUI has run in a new Lua state.</summary>
        static LoginMain StartToLua()
        {
            // Kept so the wait below ignores the Lua state of an earlier start, whose Util.calls
            // may already hold LoginMain.InitUI.
            LuaManager before = AppFacade.Instance.GetManager<LuaManager>("LuaManager");
            Host.CreateLoginScene();
            RunUntil(() => AppFacade.Instance.GetManager<LuaManager>("LuaManager") != before && Called("LoginMain.InitUI") != null);
            return LoginMain.instance;
        }

        /// <summary>LoginMain on the scene's object without its start, for the services it lends (coroutines).</summary>
        static LoginMain LoginObject()
        {
            LoginMain login = Host.CreateLoginScene().GetComponent<LoginMain>();
            // Turned off at once, so the tests that use it work only with the messages and Lua
            // code they supply themselves.
            login.enabled = false;
            return login;
        }

        /// <summary>A device message to the login scene's object, as the SDKs send it (UnitySendMessage).</summary>
        static void Send(LoginMain login, string method, string message)
        {
            // The handler is found by name with one string parameter, public or not, which is the
            // shape in which native messages arrive.
            typeof(LoginMain).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, new[] { typeof(string) })
                .Invoke(login, new object[] { message });
        }

        static GProgressBar Bar()
        {
            // The first argument that InitUI received is the login view, and its child scroll is
            // the progress bar.
            GComponent view = (GComponent)Called("LoginMain.InitUI")[0];
            return (GProgressBar)view.GetChild("scroll");
        }

        [Fact]
        public void FirstStartUnpacksUpdatesToTheServersVersionAndStartsLuaThenARestartFindsNothingNew()
        {
            // With no persistent folder the start has no local files and must unpack and update
            // everything.
            if (Directory.Exists(Application.persistentDataPath))
            {
                Directory.Delete(Application.persistentDataPath, true);
            }
            LoginMain login = StartToLua();
            // InitUIUrl gets the platform folder name first and the purchasing bootstrap second.
            Assert.Equal("WindowsPlayer", Called("LoginMain.InitUIUrl")[0]);
            Assert.IsType<IAPBootstrap>(Called("LoginMain.InitUIUrl")[1]);
            Assert.Contains("gameconfig", (string)Called("LoginMain.InitUI")[1]);
            Assert.NotNull(GRoot.inst.GetChild("top"));
            Assert.True(File.Exists(Platform + "lua/Util.lua") && File.Exists(Platform + "myLua/lua/mlua/utils/RechargeUtil.lua"));
            // The unpacked tables and version files carry the server's resource version 2 under
            // app version 1.13.
            Assert.Contains("resVersion = 2", File.ReadAllText(Platform + "myLua/lua/data/tables/gameconfig.lua"));
            Assert.StartsWith("1.13|2", File.ReadAllText(Platform + "versionNo/version.txt"));
            Assert.Contains("/WindowsPlayer/myLua/data.unity3d|2", File.ReadAllText(Platform + "versionNo/resVerList.txt"));
            Assert.NotNull(Called("DeviceManager.initMusic"));
            // Thirty frames of 0.01 s let the progress bar run up to 100.
            Frames(30, 0.01f);
            Assert.Equal(100, Bar().value);

            // The settings saved here are read back on the next start, which runs after
            // EngineLoop.Reset over the same persistent folder.
            LuaNow.DoString("IOSCall.SaveSetInfo(true, false, true, 80)");
            EngineLoop.Reset();
            login = StartToLua();
            // The saved settings come back to DeviceManager.SetInfo, with 80 arriving as the Lua
            // number 80.0.
            Assert.Equal(new object[] { true, false, true, 80.0 }, Called("DeviceManager.SetInfo"));
            Frames(30, 0.01f);
            Assert.Equal(100, Bar().value);
        }

        [Fact]
        public void AfterTheStartEscapeAsksToQuitFocusRunsTheChecksAndAPaidPurchaseReachesRechargeUtil()
        {
            LoginMain login = StartToLua();
            Input.SetKey(KeyCode.Escape, true);
            Frames(1);
            Input.SetKey(KeyCode.Escape, false);
            Assert.True(login._checkQuitGame.isShowing);
            GComponent quit = login._checkQuitGame.contentPane;
            // The button named quitBtn is labelled Cancel and reconBtn is labelled Quit, so
            // clicking quitBtn below closes the dialog without quitting.
            Assert.Equal(new[] { "Cancel", "Quit" }, new[] { quit.GetChild("quitBtn").text, quit.GetChild("reconBtn").text });
            quit.GetChild("quitBtn").onClick.Call();
            Frames(30);
            Assert.False(login._checkQuitGame.isShowing);

            // Regaining focus closes the loading circle and asks for the server time; with the
            // network set to NotReachable, the same event shows the no-network window.
            EngineLoop.SendApplicationFocus(true);
            Assert.NotNull(Called("LoadCircle.Close"));
            Assert.NotNull(Called("UpdateDataHandle.UpdateSvrTime"));
            Environment.SetEnvironmentVariable("UNITY_NETWORK", "NotReachable");
            EngineLoop.SendApplicationFocus(true);
            Assert.True(login._netVoidWindow.isShowing);

            // The next purchase is paid, so the purchase made from Lua below completes and reaches
            // RechargeUtil.RequestIOS.
            BillingStandIn.PayNextPurchase();
            LuaNow.DoString(@"
                local IAP = Nortavik.IAP
                local list = System.Collections.Generic.List_Nortavik_IAP_IAPProductSetting.New()
                local gold = IAP.IAPProductSetting.New('gold_60', IAP.IAPProductType.Consumable)
                gold.appleProductId = 'com.example.gold60'
                list:Add(gold)
                IAP.IAPManager.Create(list)
                IAP.IAPManager.PurchaseProduct('gold_60')");
            object[] recharge = Called("RechargeUtil.RequestIOS");
            // The second argument is the product's appleProductId, and the first argument appears
            // inside the third.
            Assert.Equal("com.example.gold60", recharge[1]);
            Assert.Contains((string)recharge[0], (string)recharge[2]);
        }

        /// <summary>A copy of the server's data, for a second server, whose next version 1.13|3 lists the file (listed) that the
        /// test writes into res, the copy's WindowsPlayer folder.</summary>
        static string NextServerVersion(string listed, out string res)
        {
            // A new folder name on each call keeps copies from colliding; each caller deletes its
            // copy in a finally block.
            string data = Path.Combine(Path.GetTempPath(), "server-data-" + Guid.NewGuid().ToString("N"));
            foreach (string file in Directory.GetFiles(StandInServer.Data, "*", SearchOption.AllDirectories))
            {
                // Each file keeps its path relative to StandInServer.Data, so the copy has the
                // same layout as the original.
                string to = data + file.Substring(StandInServer.Data.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(file, to);
            }
            res = data + "/www/download/FishSvrRes/1.13/WindowsPlayer/";
            // Raising the version to 1.13|3 puts the copy ahead of the collection server's 1.13|2;
            // the appended line lists the file at that version, and the caller writes the file
            // itself.
            File.WriteAllText(res + "versionNo/version.txt", "1.13|3");
            File.AppendAllText(res + "versionNo/resVerList.txt", "/WindowsPlayer/" + listed + "|3\n");
            return data;
        }

        [Theory]
        [InlineData("Android", "Android")]
        [InlineData("IPhonePlayer", "IOS")]
        public void AFirstStartOnAPhoneCopiesAndUnpacksThePackagedFilesAndReachesTheLuaLogin(string platform, string folder)
        {
            // The host in its own process: BELMEZA.ResManager keeps the paths of the first platform that it meets.
            string persistent = Path.Combine(Path.GetTempPath(), "phone-" + Guid.NewGuid().ToString("N"));
            // ResManager in this process already keeps WindowsPlayer paths from the module
            // initializer, so the phone platform runs as a separate host process with its own
            // platform and persistent folder.
            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("dotnet", "\"" + typeof(Host).Assembly.Location + "\" 1200")
                { RedirectStandardOutput = true };
            start.Environment["UNITY_PLATFORM"] = platform;
            start.Environment["UNITY_PERSISTENT_DATA_PATH"] = persistent;
            using (System.Diagnostics.Process host = System.Diagnostics.Process.Start(start))
            {
                string line;
                // Output is read until the host prints the line for LoginMain.InitUI; if the
                // output ends first, line is null and the assert below fails.
                while ((line = host.StandardOutput.ReadLine()) != null && !line.StartsWith("LoginMain.InitUI\t"))
                {
                }
                host.Kill();
                host.WaitForExit();
                Assert.NotNull(line);
            }
            // IPhonePlayer unpacks under the folder IOS, and Android under Android.
            string p = persistent + "/" + folder + "/";
            Assert.True(File.Exists(p + "lua/Util.lua") && File.Exists(p + "myLua/lua/mlua/view/LoginMain.lua"));
            Assert.Contains("resVersion = 2", File.ReadAllText(p + "myLua/lua/data/tables/gameconfig.lua"));
            Directory.Delete(persistent, true);
        }

        [Fact]
        public void AFirstStartUnpacksTheProtocolFilesAndTheTablesUnderTheirOwnNames()
        {
            // A second server whose next version's mylua bundle brings two protocols and whose data bundle a table FishTable.
            string data = NextServerVersion("myLua/mylua.unity3d", out string res);
            // The bundle is a zip archive; the two entries added to the packaged bundle are empty,
            // and only their names are checked afterwards.
            File.Copy(Application.streamingAssetsPath + "/WindowsPlayer/myLua/mylua.unity3d", res + "myLua/mylua.unity3d");
            using (ZipArchive zip = ZipFile.Open(res + "myLua/mylua.unity3d", ZipArchiveMode.Update))
            {
                zip.CreateEntry("LoginCmd_pb.bytes");
                zip.CreateEntry("LoginResult_pb.bytes");
            }
            File.WriteAllText(res + "myLua/data.unity3d/assets/data/FishTable.bytes", "FishTable = {}");
            if (Directory.Exists(Application.persistentDataPath))
            {
                Directory.Delete(Application.persistentDataPath, true);
            }
            try
            {
                // The second server takes over UNITY_HOSTS for this block, and its Dispose deletes
                // the persistent folder again.
                using (new StandInServer(data))
                {
                    StartToLua();
                    // LoginCmd_pb.bytes comes out as request/LoginCmd.pb, LoginResult_pb.bytes as
                    // response/LoginResult.pb, and FishTable.bytes as tables/FishTable.lua with
                    // its text unchanged.
                    Assert.True(File.Exists(Platform + "myLua/lua/mlua/protocol/request/LoginCmd.pb"));
                    Assert.True(File.Exists(Platform + "myLua/lua/mlua/protocol/response/LoginResult.pb"));
                    Assert.Equal("FishTable = {}", File.ReadAllText(Platform + "myLua/lua/data/tables/FishTable.lua"));
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        [Fact]
        public void AnUpdateOf10MbAsksFirstWhoseQuitQuitsAndWhoseGoOnDownloadsIt()
        {
            // A second server on a copy of the data whose next version adds a 10 MB file, written here.
            string data = NextServerVersion("big.bin", out string res);
            // 10 << 20 is 10,485,760 bytes, which the question shows as 10M.
            File.WriteAllBytes(res + "big.bin", new byte[10 << 20]);
            try
            {
                using (new StandInServer(data))
                {
                    LuaManager before = AppFacade.Instance.GetManager<LuaManager>("LuaManager");
                    Host.CreateLoginScene();
                    // The wait ends when ResManager has built its update question, before the file
                    // is downloaded.
                    RunUntil(() => BELMEZA.ResManager.getIns != null && BELMEZA.ResManager.getIns._checkHotUpdate != null);
                    BaseWindow ask = BELMEZA.ResManager.getIns._checkHotUpdate;
                    Assert.Equal("top", ask.parent.name);
                    Assert.Contains(" 10M ", ask.contentPane.GetChild("msgtf").text);
                    Assert.False(File.Exists(Platform + "big.bin"));
                    // Quit only sets EngineLoop.quitRequested and the loop carries on, so the same
                    // window's other button can still be tried.
                    ask.contentPane.GetChild("quitBtn").onClick.Call();
                    Assert.True(EngineLoop.quitRequested);

                    // Going on downloads the file and finishes the start with a new Lua state.
                    ask.contentPane.GetChild("reconBtn").onClick.Call();
                    RunUntil(() => AppFacade.Instance.GetManager<LuaManager>("LuaManager") != before && Called("LoginMain.InitUI") != null);
                    Assert.Equal(10 << 20, new FileInfo(Platform + "big.bin").Length);
                    Assert.StartsWith("1.13|3", File.ReadAllText(Platform + "versionNo/version.txt"));
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        [Fact]
        public void AFailedUpdateDownloadShowsHostFailHintKeepsTheLocalLuaListAndItsReconnectFinishesTheUpdate()
        {
            // A second server without a Lua list, whose next version lists, last and without a line break, a file that it gets later.
            string data = NextServerVersion("late.bin", out string res);
            // The listed line becomes the last one and loses its line break, and the Lua list is
            // removed from the server.
            File.WriteAllText(res + "versionNo/resVerList.txt", File.ReadAllText(res + "versionNo/resVerList.txt").TrimEnd('\n'));
            File.Delete(res + "versionNo/uluaList.txt");
            try
            {
                using (new StandInServer(data))
                {
                    LuaManager before = AppFacade.Instance.GetManager<LuaManager>("LuaManager");
                    LoginMain login = Host.CreateLoginScene().GetComponent<LoginMain>();
                    // late.bin does not exist yet on the server, so the download fails and the
                    // host fail window appears.
                    RunUntil(() => login._hostFailWindow != null);
                    // The file is written before the reconnect, so the retry finds it.
                    File.WriteAllText(res + "late.bin", "late");
                    login._hostFailWindow.contentPane.GetChild("reconBtn").onClick.Call();
                    RunUntil(() => AppFacade.Instance.GetManager<LuaManager>("LuaManager") != before && Called("LoginMain.InitUI") != null);
                    Assert.Equal("late", File.ReadAllText(Platform + "late.bin"));
                    Assert.Contains("/WindowsPlayer/late.bin|3", File.ReadAllText(Platform + "versionNo/resVerList.txt"));
                    // The server has no Lua list, yet the local one survives the update.
                    Assert.Contains("/Util.lua", File.ReadAllText(Platform + "versionNo/uluaList.txt"));
                }
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }

        [Fact]
        public void WithoutNetworkTheNetVoidHintShowsAndItsButtonQuits()
        {
            Environment.SetEnvironmentVariable("UNITY_NETWORK", "NotReachable");
            LoginMain login = Host.CreateLoginScene().GetComponent<LoginMain>();
            RunUntil(() => login._netVoidWindow != null);
            // The hint sits on the top layer, and its button btn requests quit.
            Assert.Equal("top", login._netVoidWindow.parent.name);
            login._netVoidWindow.contentPane.GetChild("btn").onClick.Call();
            Assert.True(EngineLoop.quitRequested);
        }

        [Fact]
        public void AnUnreachableGatewayShowsHostFailHintWhoseReconnectAsksAgain()
        {
            // An empty host map leaves the game's host names unresolved.
            Environment.SetEnvironmentVariable("UNITY_HOSTS", "");
            LoginMain login = Host.CreateLoginScene().GetComponent<LoginMain>();
            RunUntil(() => login._hostFailWindow != null);
            Assert.True(login._hostFailWindow.isShowing);
            // No notice has been fetched while the gateway is unreachable.
            Assert.Null(login.noticeMsg);

            // Taken before the reconnect; after the window is hidden, the same button still
            // requests quit.
            GObject quit = login._hostFailWindow.contentPane.GetChild("quitBtn");
            // Restored before the reconnect, so the second attempt reaches the server and the
            // notice arrives.
            Environment.SetEnvironmentVariable("UNITY_HOSTS", _hosts);
            login._hostFailWindow.contentPane.GetChild("reconBtn").onClick.Call();
            RunUntil(() => login.noticeMsg != null);
            Frames(30);
            Assert.False(login._hostFailWindow.isShowing);
            quit.onClick.Call();
            Assert.True(EngineLoop.quitRequested);
        }

        [Fact]
        public void ANewAppOnAnAndroidChannelShowsCheckDownLoadWhoseDownloadOpensTheChannelsUrlAndQuits()
        {
            Environment.SetEnvironmentVariable("UNITY_PLATFORM", "Android");
            Environment.SetEnvironmentVariable("UNITY_CHANNEL_ID", "weixin");
            // An app version of 1.0, below the server's 1.13, makes the start ask to download a
            // new app.
            InitData.version = "1.0";
            LoginMain login = Host.CreateLoginScene().GetComponent<LoginMain>();
            RunUntil(() => login._checkDownLoad != null);
            Assert.Null(login.noticeMsg);
            login._checkDownLoad.contentPane.GetChild("reconBtn").onClick.Call();
            // The URL names the collection server's HTTP port and carries the channel in the file
            // name fish_weixin.apk.
            Assert.Contains("Application.OpenURL http://127.0.0.1:" + _server.HttpPort + "/download/app/fish_weixin.apk", _log);
            Assert.True(EngineLoop.quitRequested);
        }

        [Fact]
        public void DebugLogsOverlayShowsTheEnginesLogLines()
        {
            FieldInfo overlay = typeof(DebugLog).GetField("m_logs", BindingFlags.Static | BindingFlags.NonPublic);
            // The static log buffer is emptied so that it holds only the two lines below.
            overlay.SetValue(null, null);
            new GameObject("debug").AddComponent<DebugLog>();
            Debug.LogWarning("rod broke");
            DebugLog.Print("line two");
            // Engine warnings and DebugLog.Print both end up in the overlay, one line each with a
            // trailing newline.
            Assert.Equal("rod broke\nline two\n", overlay.GetValue(null));
        }

        [Fact]
        public void CaptureScreenshotWritesThePictureAndA200WideThumbnail()
        {
            Host.CreateLoginScene();
            string file = (string)Lua("file = LUACallCS.CaptureScreenshot(0, 0, 540, 960)")["file"];
            Frames(1);
            // The files start with a binary PPM header, P6 followed by width and height; the
            // thumbnail keeps the aspect ratio, so 960 × 200 / 540 = 355.5 is cut to 355.
            Assert.StartsWith("P6\n540 960\n", File.ReadAllText(file + ".jpg").Substring(0, 11));
            Assert.StartsWith("P6\n200 355\n", File.ReadAllText(file + "_thumb.jpg").Substring(0, 11));
        }

        [Fact]
        public void HttpGetHandsTheFirstServerToALuaCallbackAndHttpAllGetTheWholeAnswer()
        {
            // Only the scene's object is needed here, not its start.
            LoginObject();
            LuaState lua = Lua(@"
                LUACallCS.HttpGet('127.0.0.1', 'http://fish.gamesite.example/serverlist', function(host, port) server = host .. ':' .. port end)
                LUACallCS.HttpAllGet('127.0.0.1', 'http://fish.gamesite.example/GameVersion?clientPF=inner&version=1.13', function(text) all = text end)");
            RunUntil(() => lua["server"] != null && lua["all"] != null);
            // HttpGet hands over the first server of the list, which is the server's TCP port on
            // loopback.
            Assert.Equal("127.0.0.1:" + _server.TcpPort, lua["server"]);
            // HttpAllGet passes the whole response body, JSON with code 200.
            Assert.Contains("\"code\":200", (string)lua["all"]);
        }

        [Fact]
        public void AWeChatCodeReachesLuaAsTheUsersInfo()
        {
            LoginMain login = LoginObject();
            // Dispose restores the channel afterwards.
            AndroidCall.channelID = "weixin";
            LuaState lua = Lua("LoginMain = { InitIOSSDKData = function(...) wx = table.pack(...) end }");
            Send(login, "AndroidWXcall", "code-1");
            RunUntil(() => lua["wx"] != null);
            lua.DoString("token, openid, info, refid = wx[1], wx[2], wx[3], wx[4]");
            // Token and refresh id are 32 lowercase hex characters, and info is JSON holding the
            // same openid and a nickname starting with user.
            Assert.Matches("^[0-9a-f]{32}$", (string)lua["token"]);
            Assert.Contains("\"openid\":\"" + lua["openid"] + "\"", (string)lua["info"]);
            Assert.Contains("\"nickname\":\"user", (string)lua["info"]);
            Assert.Matches("^[0-9a-f]{32}$", (string)lua["refid"]);
        }

        [Fact]
        public void IosQqAndWeChatDataReachLuaWithTheNickNameAndSdkPayExitShareVoiceAndTraceMessagesAreHandled()
        {
            LoginMain login = LoginObject();
            LuaState lua = Lua(@"
                LoginMain = { InitIOSSDKData = function(...) sdk = table.pack(...) end, ShareResult = function(code) share = code end }
                Util = { GetSoundWords = function(w) words = w end, CSTrace = function(t) trace = t end }");
            IOSCall.channelId = "weixin";
            // The message is split at | into token, openid and refresh id.
            Send(login, "IOSQQWXcall", "wxtoken|wxopenid|wxrefid");
            RunUntil(() => lua["sdk"] != null);
            // sdk is cleared in the same chunk, so the next wait sees only the next call.
            lua.DoString("n, token, info, refid, sdk = sdk.n, sdk[1], sdk[3], sdk[4], nil");
            // The weixin call passes four values: the token, an unchecked second value, then info
            // and the refresh id.
            Assert.Equal(new object[] { 4.0, "wxtoken", "wxrefid" }, new[] { lua["n"], lua["token"], lua["refid"] });
            Assert.Contains("\"openid\":\"wxopenid\"", (string)lua["info"]);
            IOSCall.channelId = "qq";
            // With channel qq, two parts give three values, and info is JSON with ret 0.
            Send(login, "IOSQQWXcall", "qqtoken|qqopenid");
            RunUntil(() => lua["sdk"] != null);
            lua.DoString("n, info = sdk.n, sdk[3]");
            Assert.Equal(3.0, lua["n"]);
            Assert.Contains("\"ret\":0", (string)lua["info"]);

            Send(login, "PayResult", "{\"result\":\"0\",\"data\":\"order-9\"}");
            // PayResult's outcome is read from the private field str.
            Assert.Equal("pay result = pay success order-9", typeof(LoginMain).GetField("str", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(login));
            Send(login, "ShareResult", "0");
            Send(login, "SendVoiceWords", "big fish");
            DebugLog.Trace("cast");
            Assert.Equal(new object[] { "0", "big fish", "cast" }, new[] { lua["share"], lua["words"], lua["trace"] });
            // ExitResult requests quit only when data is true.
            Send(login, "ExitResult", "{\"result\":\"0\",\"data\":\"false\"}");
            Assert.False(EngineLoop.quitRequested);
            Send(login, "ExitResult", "{\"result\":\"0\",\"data\":\"true\"}");
            Assert.True(EngineLoop.quitRequested);
        }

        [Fact]
        public void A1SdkLoginMessageReachesLuaAsThePlayersChannelData()
        {
            LoginMain login = LoginObject();
            LuaState lua = Lua("LoginMain = { InitPlayerSDKData = function(...) player = table.concat({...}, ',') end }");
            Send(login, "LoginResult",
                "{\"result\":\"1\",\"customParams\":\"\",\"userinfo\":{\"id\":\"7\",\"channelid\":\"c1\",\"channeluserid\":\"u1\",\"username\":\"angler\",\"token\":\"t1\",\"productcode\":\"p1\"}}");
            // Of the user info, only channelid, channeluserid, username and token reach Lua, in
            // that order; id is parsed into login.user.id as 7.
            Assert.Equal("c1,u1,angler,t1", lua["player"]);
            Assert.Equal(7, login.user.id);
        }

        [Fact]
        public void AndroidCallFromLuaReachesTheDeviceAndReadsItsChannel()
        {
            Environment.SetEnvironmentVariable("UNITY_PLATFORM", "Android");
            Environment.SetEnvironmentVariable("UNITY_CHANNEL_ID", "qq");
            // The recorded device calls are cleared so the checks see only this test's calls, each
            // recorded as a string of target, method and arguments.
            AndroidJavaObject.calls.Clear();
            string copy = Application.persistentDataPath + "/copy/version.txt";
            LuaState lua = Lua(@"
                AndroidCall.GetChannelId()
                channel = AndroidCall.channelID
                AndroidCall.CallAndroid('gold', 'buy 60 gold', '6', 'addr')
                AndroidCall.Shake(2)
                AndroidCall.GeTuiBindAlias('player1')
                AndroidCall.callWechatpay('prepay-1')
                AndroidCall.callWechatLogin()
                AndroidCall.BeginVoice()
                AndroidCall.ShareImg('http://img.example/catch.jpg', 1)
                AndroidCall.copyAndroidFile('WindowsPlayer/versionNo/version.txt', '" + copy + @"')
                AndroidCall.InitWX()
                AndroidCall.WXLogin()");
            // The channel id comes from UNITY_CHANNEL_ID through GetChannelId.
            Assert.Equal("qq", lua["channel"]);
            Assert.Contains("com.alipay.sdk.pay.demo.CallMethod.pay(gold, buy 60 gold, 6, addr)", AndroidJavaObject.calls);
            Assert.Contains("com.selvonex.fishGame.Vibration.Vibrate(2, currentActivity)", AndroidJavaObject.calls);
            Assert.Contains("currentActivity.geTuiBindAlias(player1)", AndroidJavaObject.calls);
            string call = "com.alipay.sdk.pay.demo.CallMethod.";
            Assert.Superset(new HashSet<string> { call + "wechatPay(prepay-1)", call + "initWXLogin()", call + "beginVoice()",
                call + "shareImg(http://img.example/catch.jpg, 1)", call + "copyFile(WindowsPlayer/versionNo/version.txt, " + copy + ")", "currentActivity.loginWithWeixin()" },
                new HashSet<string>(AndroidJavaObject.calls));
        }

        [Fact]
        public void AndroidFileCopyAsTheFirstDeviceCallCopiesTheFile()
        {
            Environment.SetEnvironmentVariable("UNITY_PLATFORM", "Android");
            // Both cached device objects are reset, so copyAndroidFile is the first call and must
            // set them up itself.
            typeof(AndroidCall).GetField("androidCall", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            AndroidCall.myClass = null;
            string copy = Application.persistentDataPath + "/first/version.txt";
            AndroidCall.copyAndroidFile("WindowsPlayer/versionNo/version.txt", copy);
            Assert.True(File.Exists(copy));
        }

        [Fact]
        public void IosCallsOrderCacheRechargesUntilDeletedGetuiCallbacksReadTheirMessagesAndLuaCallCsFindsTheEffect()
        {
            StartToLua();
            // The order string is split at | into the three arguments of RechargeUtil.RequestIOS.
            LuaNow.DoString("IOSCall.WriteOrder('tx-1|com.example.gold60|receipt-1', 'o1') IOSCall.CheckOrder()");
            Assert.Equal(new object[] { "tx-1", "com.example.gold60", "receipt-1" }, Called("RechargeUtil.RequestIOS"));
            // After the order is deleted and the recorded call cleared, CheckOrder has nothing to
            // replay.
            LuaNow.DoString("IOSCall.DeleteOrder('o1') Util.calls['RechargeUtil.RequestIOS'] = nil IOSCall.CheckOrder()");
            Assert.Null(Called("RechargeUtil.RequestIOS"));

            GetuiPushScript push = new GameObject("push").AddComponent<GetuiPushScript>();
            // One frame lets the push script start, and its start-up lines are among the log lines
            // checked below.
            Frames(1);
            push.GeTuiSdkDidRegisterClient("client-1");
            push.GeTuiSdkDidReceivePayloadData("{\"payload\":\"gift\"}");
            push.GeTuiSdkDidAliasAction("{\"action\":\"bindAlias\",\"result\":\"false\",\"sequenceNum\":\"1\",\"error\":\"30001\"}");
            Assert.Superset(new HashSet<string> { "getui StartSDK YOUR_GETUI_APP_ID", "getui setListenerGameObject push", "getui bindAlias demouser 1",
                " payload is === gift", "绑定结果 sn: 1 reslut: False", "失败原因: 30001" }, new HashSet<string>(_log));

            GameObject fx = new GameObject("Particle System");
            fx.transform.SetParent(new GameObject("UIeffect 1").transform);
            // The effect panel holds UIeffect 1, which holds the particle object.
            fx.transform.parent.SetParent((LSingleton<VBattle>.Instance.EffectPanel = new GameObject("effect")).transform);
            LuaNow.DoString("fx = LUACallCS.GetGameObject('UIeffect')");
            // For the name UIeffect, GetGameObject returns the particle child under UIeffect 1,
            // not UIeffect 1 itself.
            Assert.Same(fx, LuaNow["fx"]);
        }

        [Fact]
        public void ExchangesFourCallsReachTheLuaCallbackAndItsFieldsAndAFailedRequestIsTold()
        {
            LoginObject();
            LuaState lua = Lua(@"
                results = {}
                function done(key, code, info) results[key] = code .. ':' .. info end
                Exchange.instance:GoodsListRequest('1', done)
                Exchange.instance:CheckMobileRequest('13800000000', done)
                Exchange.instance:SendCaptcha('bind', '13800000000', done)");
            // The three replies arrive asynchronously, and polling stops once all three keys of
            // results are set.
            RunUntil(() => { lua.DoString("n = results.goods_list and results.check_mobile and results.send_captcha"); return lua["n"] != null; });
            // The bind request runs after the other three have answered.
            lua.DoString(@"
                Exchange.instance:BindRegRequest('42', Exchange.GetTimeStamp(), '13800000000', 'fish#2026', Exchange.GetMD5('sign'), done)
                goods, check, captcha = results.goods_list, results.check_mobile, results.send_captcha
                first, last = Exchange.instance:GetInfo(0, 'title'), Exchange.instance:GetInfo(2, 'title')");
            RunUntil(() => { lua.DoString("bound = results.bind_reg token = Exchange.instance.mallToken"); return lua["bound"] != null; });
            // The goods list answers with code 1 and empty info, and its titles are read
            // afterwards through GetInfo by index.
            Assert.Equal("1:", lua["goods"]);
            Assert.Equal("Phone credit 10", lua["first"]);
            Assert.Equal("Phone credit 50", lua["last"]);
            Assert.Equal("1:0", lua["check"]);
            Assert.Matches("^1:[0-9]{6}$", (string)lua["captcha"]);
            // The bind reply's info is the mall token, 32 lowercase hex characters.
            Assert.Equal("1:" + lua["token"], lua["bound"]);
            Assert.Matches("^[0-9a-f]{32}$", (string)lua["token"]);

            // An empty goods type clears the old list; a request that fails tells the callback.
            lua.DoString("results = {} Exchange.instance:GoodsListRequest('3', done)");
            RunUntil(() => { lua.DoString("n = results.goods_list"); return lua["n"] != null; });
            lua.DoString("title = Exchange.instance:GetInfo(0, 'title')");
            Assert.Equal("", lua["title"]);
            // With no host map the request fails, and the callback gets code 0 and the error
            // message.
            Environment.SetEnvironmentVariable("UNITY_HOSTS", "");
            lua.DoString("Exchange.instance:CheckMobileRequest('13800000000', done)");
            RunUntil(() => { lua.DoString("n = results.check_mobile"); return lua["n"] != null; });
            Assert.Equal("0:Cannot resolve destination host", lua["n"]);
        }
    }
}
