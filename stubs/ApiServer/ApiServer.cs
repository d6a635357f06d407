// Stands in for the client API server (http://client.api.example/AppClient/..., 002_IELTSUI/src/Sys.cs),
// reached through http_proxy so the program's URLs stay. Every request (path, query and decoded form
// body) is appended to api.log; clientInfo answers OK, clientTranscripts answers Success once stored,
// upgrade names the download only when the latest version set here is newer than the one asked for,
// and /download/<file> serves that file.
// Usage: mono ApiServer.exe [port] [logDir] [latestVersion] [downloadFile]
// or env STUB_API_PORT (18080), STUB_LOG_DIR (.), STUB_API_VERSION (none), STUB_API_DOWNLOAD (none).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

static class ApiServer
{
    static string logFile, latest, download;
    static readonly object sync = new object();

    static string Setting(string[] args, int i, string name, string fallback)
    {
        var value = args.Length > i ? args[i] : Environment.GetEnvironmentVariable(name);
        return string.IsNullOrEmpty(value) ? fallback : value;
    }

    static void Main(string[] args)
    {
        int port = int.Parse(Setting(args, 0, "STUB_API_PORT", "18080"));
        string logDir = Setting(args, 1, "STUB_LOG_DIR", ".");
        latest = Setting(args, 2, "STUB_API_VERSION", "");
        download = Setting(args, 3, "STUB_API_DOWNLOAD", "");
        Directory.CreateDirectory(logDir);
        logFile = Path.Combine(logDir, "api.log");
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("ApiServer on 127.0.0.1:" + port + ", log " + Path.GetFullPath(logFile));
        while (true)
        {
            var client = listener.AcceptTcpClient();
            ThreadPool.QueueUserWorkItem(_ => Serve(client));
        }
    }

    static void Serve(TcpClient client)
    {
        using (client)
        {
            try
            {
                var stream = client.GetStream();
                var head = new StringBuilder();
                while (head.Length < 4 || head.ToString(head.Length - 4, 4) != "\r\n\r\n")
                {
                    int b = stream.ReadByte();
                    if (b < 0)
                    {
                        return;
                    }
                    head.Append((char)b);
                }
                var lines = head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                var request = lines[0].Split(' ');
                // A proxied request line carries the absolute URL, a direct one only the path.
                var uri = new Uri(new Uri("http://client.api.example"), request[1]);
                int length = 0;
                foreach (var line in lines)
                {
                    if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                    {
                        length = int.Parse(line.Substring(15).Trim());
                    }
                    if (line.StartsWith("Expect: 100", StringComparison.OrdinalIgnoreCase))
                    {
                        Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
                    }
                }
                var body = new byte[length];
                for (int read = 0, n; read < length; read += n)
                {
                    if ((n = stream.Read(body, read, length - read)) <= 0)
                    {
                        return;
                    }
                }
                string query = WebUtility.UrlDecode(uri.Query);
                lock (sync)
                {
                    File.AppendAllText(logFile, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}{3} {4}\n", DateTime.Now, request[0], uri.AbsolutePath, query, WebUtility.UrlDecode(Encoding.UTF8.GetString(body))));
                }
                string path = uri.AbsolutePath, file = Path.GetFileName(download);
                if (path == "/AppClient/clientInfo")
                {
                    Reply(stream, "200 OK", Encoding.UTF8.GetBytes("OK"));
                }
                else if (path == "/AppClient/clientTranscripts")
                {
                    Reply(stream, "200 OK", Encoding.UTF8.GetBytes("Success"));
                }
                else if (path == "/AppClient/upgrade")
                {
                    Version now, asked;
                    bool newer = Version.TryParse(latest, out now) && (!Version.TryParse(Regex.Match(query, "[?&]version=([^&]*)").Groups[1].Value, out asked) || now > asked);
                    Reply(stream, "200 OK", Encoding.UTF8.GetBytes(newer ? "{\"url\":\"http://client.api.example/download/" + file + "\",\"version\":\"" + latest + "\"}" : "{}"));
                }
                else if (file != "" && path == "/download/" + file && File.Exists(download))
                {
                    var data = File.ReadAllBytes(download);
                    Reply(stream, "200 OK\r\nContent-Length: " + data.Length, data);
                }
                else
                {
                    Reply(stream, "404 Not Found", Encoding.UTF8.GetBytes("Not Found"));
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }

    static void Write(Stream stream, string text)
    {
        var bytes = Encoding.ASCII.GetBytes(text);
        stream.Write(bytes, 0, bytes.Length);
    }

    // Answers end with the connection, without Content-Length (except downloads, for their progress).
    static void Reply(Stream stream, string status, byte[] data)
    {
        Write(stream, "HTTP/1.1 " + status + "\r\nConnection: close\r\n\r\n");
        stream.Write(data, 0, data.Length);
    }
}
