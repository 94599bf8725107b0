// Stand-in for the game's servers on 127.0.0.1: version gateway, hot-update file host, shop API and sign-in service (HTTP), game server (TCP).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

public static class Server
{
    static string dataPath;
    static IPEndPoint gameEndPoint;
    static readonly ConcurrentDictionary<string, string> boundMobiles = new ConcurrentDictionary<string, string>();
    static readonly ConcurrentDictionary<string, string> captchas = new ConcurrentDictionary<string, string>();

    public static void Main(string[] args)
    {
        dataPath = Path.GetFullPath(Environment.GetEnvironmentVariable("SERVER_DATA") ?? Path.Combine(AppContext.BaseDirectory, "data"));
        TcpListener http = Listen(args, 0, "SERVER_HTTP_PORT", 8080);
        TcpListener game = Listen(args, 1, "SERVER_TCP_PORT", 6061);
        gameEndPoint = (IPEndPoint)game.LocalEndpoint;
        Console.WriteLine("http " + http.LocalEndpoint + ", tcp " + gameEndPoint + ", data " + dataPath);
        Task.WaitAll(Accept(http, ServeHttp), Accept(game, ServeGame));
    }

    /// <summary>Port from the argument, else the setting, else the default; 0 takes a free port.</summary>
    static TcpListener Listen(string[] args, int index, string setting, int port)
    {
        string value = index < args.Length ? args[index] : Environment.GetEnvironmentVariable(setting);
        TcpListener listener = new TcpListener(IPAddress.Loopback, string.IsNullOrEmpty(value) ? port : int.Parse(value));
        listener.Start();
        return listener;
    }

    static async Task Accept(TcpListener listener, Func<TcpClient, Task> serve)
    {
        while (true)
        {
            TcpClient client = await listener.AcceptTcpClientAsync();
            _ = Task.Run(async () =>
            {
                try
                {
                    using (client)
                    {
                        await serve(client);
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("connection ended: " + e.Message);
                }
            });
        }
    }

    // ---- game server: NetDataUtil's frames in, ProtoHeader's frames out ----

    /// <summary>
    /// In: length (bytes after the length field), uuid, command, each big-endian 16-bit, then the body.
    /// Out: length, sn (the request's uuid), command, state 0, each big-endian 16-bit, then the same body.
    /// The out length counts the bytes after the length field too, as createHeaderBytes does: 6 + body
    /// (cut to 16 bits, as the sender's casts cut theirs).
    /// </summary>
    static async Task ServeGame(TcpClient client)
    {
        NetworkStream stream = client.GetStream();
        byte[] len = new byte[2];
        while (await ReadFull(stream, len))
        {
            int n = len[0] << 8 | len[1];
            byte[] rest = new byte[n];
            if (n < 4 || !await ReadFull(stream, rest))
            {
                return;
            }
            byte[] frame = new byte[n + 4];
            int outLen = n + 2;
            frame[0] = (byte)(outLen >> 8);
            frame[1] = (byte)outLen;
            Array.Copy(rest, 0, frame, 2, 4);
            Array.Copy(rest, 4, frame, 8, n - 4);
            Console.WriteLine("tcp cmd " + (rest[2] << 8 | rest[3]) + " uuid " + (rest[0] << 8 | rest[1]) + ", " + (n - 4) + " body bytes echoed");
            await stream.WriteAsync(frame);
        }
    }

    static async Task<bool> ReadFull(Stream stream, byte[] buffer)
    {
        try
        {
            await stream.ReadExactlyAsync(buffer);
            return true;
        }
        catch (EndOfStreamException)
        {
            return false;
        }
    }

    // ---- HTTP ----

    static async Task ServeHttp(TcpClient client)
    {
        BufferedStream stream = new BufferedStream(client.GetStream());
        string[] request = ReadLine(stream).Split(' ');
        Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        for (string line = ReadLine(stream); line.Length > 0; line = ReadLine(stream))
        {
            int colon = line.IndexOf(':');
            if (colon > 0)
            {
                headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
        }
        if (request.Length < 2)
        {
            return;
        }
        string target = request[1];
        int q = target.IndexOf('?');
        string path = "/" + string.Join("/", (q < 0 ? target : target.Substring(0, q)).Split('/', StringSplitOptions.RemoveEmptyEntries));
        Dictionary<string, string> query = ParseForm(q < 0 ? "" : target.Substring(q + 1));
        string length;
        if (headers.TryGetValue("Content-Length", out length))
        {
            byte[] body = new byte[int.Parse(length)];
            await stream.ReadExactlyAsync(body);
            foreach (KeyValuePair<string, string> field in ParseForm(Encoding.UTF8.GetString(body)))
            {
                query[field.Key] = field.Value;
            }
        }
        string host;
        headers.TryGetValue("Host", out host);

        int status = 200;
        string type = "application/json";
        byte[] answer;
        JsonNode json = Answer(path, query, host ?? client.Client.LocalEndPoint.ToString());
        if (json != null)
        {
            answer = Encoding.UTF8.GetBytes(json.ToJsonString());
        }
        else
        {
            answer = ReadFile(path);
            type = path.EndsWith(".txt") ? "text/plain; charset=utf-8" : "application/octet-stream";
            if (answer == null)
            {
                status = 404;
                type = "text/plain";
                answer = Encoding.UTF8.GetBytes("not found: " + path);
            }
        }
        Console.WriteLine(request[0] + " " + target + " -> " + status + ", " + answer.Length + " bytes");
        string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\nContent-Type: " + type +
            "\r\nContent-Length: " + answer.Length + "\r\nConnection: close\r\n\r\n";
        await stream.WriteAsync(Encoding.ASCII.GetBytes(head));
        if (request[0] != "HEAD")
        {
            await stream.WriteAsync(answer);
        }
        await stream.FlushAsync();
    }

    static string ReadLine(Stream stream)
    {
        StringBuilder line = new StringBuilder();
        for (int b = stream.ReadByte(); b >= 0 && b != '\n'; b = stream.ReadByte())
        {
            if (b != '\r')
            {
                line.Append((char)b);
            }
        }
        return line.ToString();
    }

    static Dictionary<string, string> ParseForm(string text)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = pair.IndexOf('=');
            string key = eq < 0 ? pair : pair.Substring(0, eq);
            form[Uri.UnescapeDataString(key.Replace('+', ' '))] = eq < 0 ? "" : Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
        }
        return form;
    }

    /// <summary>The JSON answer of an API path, or null for a path served from the files.</summary>
    static JsonNode Answer(string path, Dictionary<string, string> q, string host)
    {
        switch (path)
        {
            case "/GameVersion": return Gateway(q, host);
            case "/serverlist": return ServerList();
            case "/api/app/index/goods_list": return GoodsList(q);
            case "/api/app/index/check_mobile": return CheckMobile(q);
            case "/api/app/index/send_captcha": return SendCaptcha(q);
            case "/api/app/index/bind_reg": return BindReg(q);
            case "/sns/oauth2/access_token": return AccessToken(q);
            case "/sns/userinfo": return UserInfo(q);
            case "/user/get_simple_userinfo": return SimpleUserInfo(q);
        }
        return null;
    }

    static string Arg(Dictionary<string, string> q, string key)
    {
        string value;
        return q.TryGetValue(key, out value) ? value : "";
    }

    static JsonNode ReadData(string name)
    {
        return JsonNode.Parse(File.ReadAllText(Path.Combine(dataPath, name)));
    }

    static string Hash(string text)
    {
        return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(text)));
    }

    // ---- gateway ----

    /// <summary>
    /// code 200: the client's version is one the server keeps resources for, and url is the hot-update root
    /// (the client appends its version); code 100: a new app is needed, and url is where to download it.
    /// result switches hot update on, content is the notice. Both urls point back at this server.
    /// </summary>
    static JsonNode Gateway(Dictionary<string, string> q, string host)
    {
        JsonNode data = ReadData("GameVersion.json");
        string version = Arg(q, "version");
        bool kept = data["allowVersions"].AsArray().Any(v => (string)v == version);
        JsonNode apk = data["apkUrl"][Arg(q, "clientPF")] ?? data["apkUrl"]["*"];
        return new JsonObject
        {
            ["code"] = kept ? 200 : 100,
            ["url"] = "http://" + host + (string)(kept ? data["resPath"] : apk),
            ["result"] = (bool)data["result"],
            ["content"] = (string)data["content"]
        };
    }

    /// <summary>What LoginMain.HttpGet reads: "id,name,host,port" entries, the game server being this program.</summary>
    static JsonNode ServerList()
    {
        JsonArray list = new JsonArray();
        foreach (string line in File.ReadAllLines(Path.Combine(dataPath, "serverlist.txt")).Where(l => l.Length > 0))
        {
            list.Add(line + "," + gameEndPoint.Address + "," + gameEndPoint.Port);
        }
        return new JsonObject { ["serverlist"] = list };
    }

    // ---- hot-update files: data/www, a folder named *.unity3d is served as a bundle (zip of its files) ----

    static byte[] ReadFile(string path)
    {
        string root = Path.Combine(dataPath, "www");
        string full = Path.GetFullPath(root + path);
        if (!full.StartsWith(root + Path.DirectorySeparatorChar))
        {
            return null;
        }
        if (File.Exists(full))
        {
            return File.ReadAllBytes(full);
        }
        if (!full.EndsWith(".unity3d") || !Directory.Exists(full))
        {
            return null;
        }
        MemoryStream zip = new MemoryStream();
        using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
        {
            // Sorted names and a fixed date: the same folder always gives the same bytes, so HEAD and GET agree.
            foreach (string file in Directory.GetFiles(full, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                ZipArchiveEntry entry = archive.CreateEntry(Path.GetRelativePath(full, file).Replace('\\', '/'));
                entry.LastWriteTime = new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);
                using (Stream s = entry.Open())
                {
                    s.Write(File.ReadAllBytes(file));
                }
            }
        }
        return zip.ToArray();
    }

    // ---- shop: {code 1, error "", datas} or {code 0, error, datas ""} ----

    static JsonNode Shop(JsonNode datas)
    {
        return new JsonObject { ["code"] = 1, ["error"] = "", ["datas"] = datas };
    }

    static JsonNode ShopError(string error)
    {
        return new JsonObject { ["code"] = 0, ["error"] = error, ["datas"] = "" };
    }

    static bool IsMobile(string mobile)
    {
        return mobile.Length == 11 && mobile.All(char.IsAsciiDigit);
    }

    static JsonNode GoodsList(Dictionary<string, string> q)
    {
        string type = Arg(q, "goods_type");
        JsonArray goods = new JsonArray(ReadData("goods.json").AsArray().Where(g => (string)g["goods_type"] == type).Select(g => g.DeepClone()).ToArray());
        return Shop(new JsonObject { ["goods_list"] = goods });
    }

    /// <summary>datas "1": the number is bound already, "0": it is free.</summary>
    static JsonNode CheckMobile(Dictionary<string, string> q)
    {
        string mobile = Arg(q, "mobile");
        return IsMobile(mobile) ? Shop(boundMobiles.ContainsKey(mobile) ? "1" : "0") : ShopError("invalid mobile");
    }

    /// <summary>Sends (answers) the number's captcha, the same one until a binding uses it.</summary>
    static JsonNode SendCaptcha(Dictionary<string, string> q)
    {
        string mobile = Arg(q, "mobile");
        if (!IsMobile(mobile))
        {
            return ShopError("invalid mobile");
        }
        return Shop(captchas.GetOrAdd(mobile, m => RandomNumberGenerator.GetInt32(1000000).ToString("D6")));
    }

    /// <summary>Binds a free number that was sent a captcha; datas.token names the shop account.</summary>
    static JsonNode BindReg(Dictionary<string, string> q)
    {
        string mobile = Arg(q, "mobile");
        string gameid = Arg(q, "gameid");
        string captcha;
        if (!IsMobile(mobile) || gameid == "" || Arg(q, "password") == "" || Arg(q, "signstr") == "")
        {
            return ShopError("invalid arguments");
        }
        if (boundMobiles.ContainsKey(mobile))
        {
            return ShopError("mobile already bound");
        }
        if (!captchas.TryRemove(mobile, out captcha))
        {
            return ShopError("no captcha sent to this mobile");
        }
        boundMobiles[mobile] = gameid;
        return Shop(new JsonObject { ["token"] = Hash(gameid + "|" + mobile + "|" + Arg(q, "datatime")) });
    }

    // ---- sign-in: ids derived from the request ----

    static JsonNode AccessToken(Dictionary<string, string> q)
    {
        string code = Arg(q, "code");
        // Here any non-empty code and appid give a token, and the same pair always gives the same
        // openid. The real sign-in service accepts only a code it issued itself.
        if (code == "" || Arg(q, "appid") == "")
        {
            return new JsonObject { ["errcode"] = 40029, ["errmsg"] = "invalid code" };
        }
        string openid = "o" + Hash(Arg(q, "appid") + "|" + code).Substring(0, 27);
        return new JsonObject
        {
            ["access_token"] = Hash("access|" + openid),
            ["expires_in"] = 7200,
            ["refresh_token"] = Hash("refresh|" + openid),
            ["openid"] = openid,
            ["scope"] = "snsapi_userinfo"
        };
    }

    static JsonNode UserInfo(Dictionary<string, string> q)
    {
        string openid = Arg(q, "openid");
        // Here the access_token only has to be non-empty and is never matched to the openid. The
        // real service rejects a token it did not issue for that user.
        if (openid == "" || Arg(q, "access_token") == "")
        {
            return new JsonObject { ["errcode"] = 41001, ["errmsg"] = "access_token or openid missing" };
        }
        string h = Hash(openid);
        return new JsonObject
        {
            ["openid"] = openid,
            ["nickname"] = "user" + h.Substring(0, 6),
            ["sex"] = h[6] % 2 + 1,
            ["headimgurl"] = "",
            ["unionid"] = "u" + Hash("union|" + openid).Substring(0, 27)
        };
    }

    static JsonNode SimpleUserInfo(Dictionary<string, string> q)
    {
        string openid = Arg(q, "openid");
        // The token and consumer key are likewise only checked for being non-empty here.
        if (openid == "" || Arg(q, "access_token") == "" || Arg(q, "oauth_consumer_key") == "")
        {
            return new JsonObject { ["ret"] = -1, ["msg"] = "access_token, oauth_consumer_key or openid missing" };
        }
        string h = Hash(openid);
        return new JsonObject
        {
            ["ret"] = 0,
            ["msg"] = "",
            ["nickname"] = "user" + h.Substring(0, 6),
            ["gender"] = h[6] % 2 == 0 ? "男" : "女",
            ["figureurl_qq_1"] = ""
        };
    }
}
