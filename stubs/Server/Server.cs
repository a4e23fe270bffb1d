// Stand-in for the game's platform (HTTP) and game server (TCP), on 127.0.0.1: answers the client's requests and serves www/.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public class Server
{
    public static void Main(string[] args)
    {
        start(18080, 18081);
        Console.WriteLine("platform on http://127.0.0.1:18080/, game server on 127.0.0.1:18081");
        Thread.Sleep(Timeout.Infinite);
    }

    public static void start(int plamPort, int gamePort)
    {
        HttpListener http = new HttpListener();
        http.Prefixes.Add("http://127.0.0.1:" + plamPort + "/");
        http.Start();
        Task.Run(() =>
        {
            while (true)
            {
                answer(http.GetContext());
            }
        });
        TcpListener tcp = new TcpListener(IPAddress.Loopback, gamePort);
        tcp.Start();
        Task.Run(() =>
        {
            while (true)
            {
                TcpClient client = tcp.AcceptTcpClient();
                Task.Run(() => serve(client));
            }
        });
    }

    private static void answer(HttpListenerContext context)
    {
        string handler = context.Request.QueryString["handler"];
        string root = "http://" + context.Request.Url.Authority + "/";
        byte[] body = null;
        if (handler == "getTextureXmlVer")
        {
            body = Encoding.UTF8.GetBytes("{\"code\":1,\"ver\":\"1\",\"plamResUrl\":\"" + root + "\",\"abResUrl\":\"" + root + "ab/\",\"loadABSer\":\"1\","
                + "\"gm\":[{\"but\":\"加金币\",\"butid\":1},{\"but\":\"加等级\",\"butid\":2}]}");
        }
        else if (handler == "clickGMButton")
        {
            body = Encoding.UTF8.GetBytes("GM button " + context.Request.QueryString["butid"] + " done");
        }
        else
        {
            string file = Path.Combine(AppContext.BaseDirectory, "www", Uri.UnescapeDataString(context.Request.Url.AbsolutePath).Replace("//", "/").TrimStart('/'));
            if (File.Exists(file))
            {
                body = File.ReadAllBytes(file);
            }
            else
            {
                context.Response.StatusCode = 404;
            }
        }
        Console.WriteLine("platform " + context.Request.Url.PathAndQuery + " " + context.Response.StatusCode);
        if (body != null)
        {
            context.Response.OutputStream.Write(body, 0, body.Length);
        }
        context.Response.Close();
    }

    private static void serve(TcpClient client)
    {
        try
        {
            StreamReader reader = new StreamReader(client.GetStream());
            StreamWriter writer = new StreamWriter(client.GetStream());
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                Console.WriteLine("game server got " + line);
                string[] fields = line.Split('&');
                if (fields[0] == "1=1" || fields[0] == "1=2")
                {
                    writer.WriteLine(fields[0] + "&2=" + (fields[0] == "1=1" ? "10001" : fields[1].Substring(2)) + "&3=" + Random.Shared.Next(1, 1000000));
                    writer.Flush();
                }
            }
        }
        catch (IOException)
        {
        }
        client.Close();
    }
}
