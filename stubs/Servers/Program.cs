// Starts the stand-in servers for LORNETIA: licence (Fm3), update (UpdateProgram) and OCR (Formmain.OcrAndTemplates).
// Usage: mono StubServers.exe [all|licence|update|ocr] [port]   (ports 8701, 8702, 8703 by default)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace StubServers
{
    static class Program
    {
        static int Main(string[] args)
        {
            string mode = args.Length > 0 ? args[0] : "all";
            int port = args.Length > 1 ? int.Parse(args[1]) : 0;
            var modes = new Dictionary<string, Tuple<int, Action<HttpListenerContext>>>
            {
                { "licence", Tuple.Create(8701, (Action<HttpListenerContext>)LicenceServer.Handle) },
                { "update", Tuple.Create(8702, (Action<HttpListenerContext>)UpdateServer.Handle) },
                { "ocr", Tuple.Create(8703, (Action<HttpListenerContext>)OcrServer.Handle) },
            };
            if (mode != "all" && !modes.ContainsKey(mode))
            {
                Console.Error.WriteLine("usage: StubServers.exe [all|licence|update|ocr] [port]");
                return 2;
            }
            foreach (var m in modes)
                if (mode == "all" || mode == m.Key)
                    Serve(m.Key, port > 0 ? port : m.Value.Item1, m.Value.Item2);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        static void Serve(string name, int port, Action<HttpListenerContext> handle)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine(name + " on http://127.0.0.1:" + port + "/");
            new Thread(() =>
            {
                while (true)
                {
                    var ctx = listener.GetContext();
                    ThreadPool.QueueUserWorkItem(_ =>
                    {
                        try { handle(ctx); }
                        catch (Exception ex) { Console.Error.WriteLine(name + ": " + ex.Message); Reply(ctx, 500, "text/plain", "error"); }
                    });
                }
            }) { IsBackground = true }.Start();
        }

        // Query string, form fields, and the members of a JSON object posted as field "data".
        public static Dictionary<string, string> Fields(HttpListenerRequest req)
        {
            var f = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string body = "";
            if (req.HasEntityBody)
                using (var r = new StreamReader(req.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
            foreach (string part in (req.Url.Query.TrimStart('?') + "&" + body).Split('&'))
            {
                int i = part.IndexOf('=');
                if (i > 0) f[WebUtility.UrlDecode(part.Substring(0, i))] = WebUtility.UrlDecode(part.Substring(i + 1));
            }
            string data;
            if (f.TryGetValue("data", out data))
                foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(data, "\"(\\w+)\"\\s*:\\s*\"((?:[^\"\\\\]|\\\\.)*)\""))
                    f[m.Groups[1].Value] = System.Text.RegularExpressions.Regex.Unescape(m.Groups[2].Value);
            return f;
        }

        public static void Reply(HttpListenerContext ctx, int status, string type, string text)
        {
            Reply(ctx, status, type, Encoding.UTF8.GetBytes(text));
        }

        public static void Reply(HttpListenerContext ctx, int status, string type, byte[] body)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type + "; charset=utf-8";
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }
    }
}
