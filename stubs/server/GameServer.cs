// Stand-in for the game's server (the addresses of HttpDelegate.MySrvicesUrl): a plain HTTP server on 127.0.0.1 written
// for this project. Each address the game builds (`...gameApp!getCs.do?sdkconfig=...`, `.../Login.do?config=...`,
// `/activity?id=...`) is answered from answers/<name>.json beside it; getServerTime gives now in ms from the clock,
// getCdKey the reward of a key listed in answers/getCdKey.json (no `object` for any other key), getFile the bytes of
// the file that answers/getUpFiles.json names for the asked id (from answers/files/). Any other address: 404.
// Run: dotnet run --project stubs/server -- 8088
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

public static class GameServer
{
    static readonly string folder = Path.Combine(AppContext.BaseDirectory, "answers");

    public static void Main(string[] args)
    {
        Console.WriteLine("[server] answering on " + start(args.Length > 0 ? int.Parse(args[0]) : 8088));
        Thread.Sleep(Timeout.Infinite);
    }

    /// <summary>Starts answering on 127.0.0.1:port (0: a free port) and gives the base address.</summary>
    public static string start(int port)
    {
        if (port == 0)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(() => { while (true) { HttpListenerContext c = listener.GetContext(); ThreadPool.QueueUserWorkItem(_ => answer(c)); } }) { IsBackground = true }.Start();
        return "http://127.0.0.1:" + port;
    }

    static void answer(HttpListenerContext c)
    {
        string name = c.Request.Url.AbsolutePath.Split('/', '!').Last().Replace(".do", "");
        string asked = c.Request.QueryString.Count > 0 ? c.Request.QueryString[0] : "";
        byte[] body = null;
        try { body = answerFor(name, asked); }
        catch (Exception ex) { Console.WriteLine("[server] " + name + ": " + ex.Message); }
        Console.WriteLine("[server] " + name + " -> " + (body == null ? "404" : name == "getFile" ? body.Length + " bytes" : Encoding.UTF8.GetString(body).Replace("\n", "")));
        c.Response.StatusCode = body == null ? 404 : 200;
        if (body != null) c.Response.OutputStream.Write(body, 0, body.Length);
        c.Response.Close();
    }

    static byte[] answerFor(string name, string asked)
    {
        switch (name)
        {
            case "getServerTime":
                return Encoding.UTF8.GetBytes(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString());
            case "getCdKey":
                JsonElement keys = read("getCdKey");
                string key = JsonDocument.Parse(asked).RootElement.GetProperty("key").GetString();
                return Encoding.UTF8.GetBytes(keys.TryGetProperty(key, out JsonElement reward)
                    ? "{\"code\":0,\"object\":" + reward.GetRawText() + "}" : "{\"code\":1,\"msg\":\"unknown key\"}");
            case "getFile":
                int id = JsonDocument.Parse(asked).RootElement.GetProperty("id").GetInt32();
                JsonElement file = read("getUpFiles").GetProperty("object").GetProperty("fileVOs").EnumerateArray().First(f => f.GetProperty("id").GetInt32() == id);
                return File.ReadAllBytes(Path.Combine(folder, "files", file.GetProperty("name").GetString()));
        }
        return File.Exists(Path.Combine(folder, name + ".json")) ? Encoding.UTF8.GetBytes(read(name).GetRawText()) : null;
    }

    /// <summary>An answer file, without the comment at its top.</summary>
    static JsonElement read(string name) =>
        JsonDocument.Parse(File.ReadAllText(Path.Combine(folder, name + ".json")), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }).RootElement;
}
