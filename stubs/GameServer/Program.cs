// The game server stand-in: answers the game's JSON requests over HTTP on 127.0.0.1 and serves the
// resource files the version check lists.
//   dotnet run -- <port> <folder> <version>
// POST: a request {"cmdid":"0xyz",...} gets the reply {"cmdid":"1xyz","versionNo":<version>,...}:
//   0009 adds updateCheck.downloadList, one {fileUrl, fileMD5} for each file under <folder>/res/;
//   0004 adds noticeList from <folder>/notices.json ([{"type":1,"context":"..."}], none if missing);
//   0028 adds activityCountInfo from <folder>/activity.json ({"firstCharge":1,...}, zeros if missing).
// GET /res/<file> sends <folder>/res/<file>.
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

class Program
{
    static string Folder;
    static string Version;
    static string BaseUrl;

    static int Main(string[] args)
    {
        if (args.Length < 3)
        {
            Console.WriteLine("usage: GameServer <port> <folder> <version>");
            return 1;
        }
        BaseUrl = "http://127.0.0.1:" + args[0] + "/";
        Folder = Path.GetFullPath(args[1]);
        Version = args[2];
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(BaseUrl);
        listener.Start();
        Console.WriteLine("game server on " + BaseUrl + ", folder " + Folder + ", version " + Version);
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            try
            {
                Answer(context.Request, context.Response);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
                context.Response.StatusCode = 500;
            }
            context.Response.Close();
        }
    }

    static void Answer(HttpListenerRequest request, HttpListenerResponse response)
    {
        if (request.HttpMethod == "GET")
        {
            string file = Path.GetFullPath(Path.Combine(Folder, Uri.UnescapeDataString(request.Url.AbsolutePath).TrimStart('/')));
            Console.WriteLine("GET " + request.Url.AbsolutePath);
            if (!file.StartsWith(Path.Combine(Folder, "res") + Path.DirectorySeparatorChar) || !File.Exists(file))
            {
                response.StatusCode = 404;
                return;
            }
            Send(response, File.ReadAllBytes(file), "application/octet-stream");
            return;
        }
        string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
        Console.WriteLine("POST " + body);
        string cmdid = (string)JsonNode.Parse(body)?["cmdid"];
        if (cmdid == null || cmdid.Length != 4 || cmdid[0] != '0')
        {
            response.StatusCode = 400;
            return;
        }
        JsonObject reply = new JsonObject { ["cmdid"] = "1" + cmdid.Substring(1), ["versionNo"] = Version };
        if (cmdid == "0009")
        {
            JsonArray list = new JsonArray();
            string res = Path.Combine(Folder, "res");
            if (Directory.Exists(res))
                foreach (string file in Directory.GetFiles(res, "*", SearchOption.AllDirectories))
                    list.Add(new JsonObject
                    {
                        ["fileUrl"] = BaseUrl + "res/" + Path.GetRelativePath(res, file).Replace('\\', '/'),
                        ["fileMD5"] = Convert.ToHexStringLower(MD5.HashData(File.ReadAllBytes(file)))
                    });
            reply["updateCheck"] = new JsonObject { ["latestAppUrl"] = "", ["downloadList"] = list };
        }
        else if (cmdid == "0004")
            reply["noticeList"] = ReadJson("notices.json") ?? new JsonArray();
        else if (cmdid == "0028")
            reply["activityCountInfo"] = ReadJson("activity.json")
                ?? new JsonObject { ["firstCharge"] = 0, ["totalCharge"] = 0, ["sevenDay"] = 0, ["monthCard"] = 0 };
        Console.WriteLine("reply " + reply.ToJsonString());
        Send(response, Encoding.UTF8.GetBytes(reply.ToJsonString()), "application/json");
    }

    static JsonNode ReadJson(string name)
    {
        string file = Path.Combine(Folder, name);
        return File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)) : null;
    }

    static void Send(HttpListenerResponse response, byte[] bytes, string type)
    {
        response.ContentType = type;
        response.ContentLength64 = bytes.Length;
        response.OutputStream.Write(bytes, 0, bytes.Length);
    }
}
