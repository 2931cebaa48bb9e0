// Stand-in for the game's server (shared/DESIGN.md, "The game's server"): it serves, in memory, the
// five addresses that src posts to, on 127.0.0.1. It is not the real server.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public class GameServer
{
    readonly HttpListener listener = new HttpListener();
    /// <summary>The last scores saved for each permit, as getLast8Score.php answers them.</summary>
    public readonly Dictionary<string, string> LastScores = new Dictionary<string, string>();
    public readonly Dictionary<string, string> Online = new Dictionary<string, string>();
    public readonly Dictionary<string, string> CertQty = new Dictionary<string, string>();
    public readonly List<string> Agreed = new List<string>();

    public GameServer(int port)
    {
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public static void Main(string[] args)
    {
        new GameServer(int.Parse(args[0]));
        Console.WriteLine("[server] listening on 127.0.0.1:" + args[0]);
        Thread.Sleep(Timeout.Infinite);
    }

    void Serve()
    {
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            Console.WriteLine("[server] " + context.Request.Url.AbsolutePath + " " + body);
            string reply = Answer(context.Request.Url.AbsolutePath, HttpUtility.ParseQueryString(body));
            if (reply == null) context.Response.StatusCode = 404;
            byte[] bytes = Encoding.UTF8.GetBytes(reply ?? "not found");
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    string Answer(string path, NameValueCollection form)
    {
        switch (path)
        {
            case "/VQScore/scoresave10.php":
                if (string.IsNullOrEmpty(form["permit_ID"])) return "-1 no permit";
                LastScores[form["permit_ID"]] = "[[\"" + form["permit_ID"] + "\",\"" + form["xCert"] + "\",\"" + form["xinvigi"] + "\","
                    + string.Join(",", form["s1"], form["s2"], form["s3"], form["s4"], form["s5"], form["s6"], form["s7"], form["s8"])
                    + ",\"" + form["xSpent"] + "\"]]";
                return "1 saved";
            case "/testing/getLast8Score.php":
                string last;
                return LastScores.TryGetValue(form["permit_ID"] ?? string.Empty, out last) ? last : "[]";
            case "/testing/loginOnline.php":
                Online[form["email"] ?? string.Empty] = form["online"];
                return "1";
            case "/testing/saveCertData.php":
                CertQty[form["xid"] ?? string.Empty] = form["xQty"];
                return "1";
            case "/testing/SetUserAgree.php":
                Agreed.Add(form["email"]);
                return "1";
            default:
                return null;
        }
    }
}
