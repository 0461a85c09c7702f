// Stand-in for the update server that UpdateProgram.checkProgramVersion asks (appSettings updateaddress).
// Request: GET or POST with fields "code" and "version". Reply (text): "none" when updates.txt holds no such code,
// "ok" when the version sent is not older than the one held, else the address of the package, served here under /download/.
using System;
using System.IO;
using System.Linq;
using System.Net;

namespace StubServers
{
    static class UpdateServer
    {
        static readonly string dir = AppDomain.CurrentDomain.BaseDirectory;

        public static void Handle(HttpListenerContext ctx)
        {
            // lines of updates.txt: code version file
            var held = File.ReadAllLines(Path.Combine(dir, "updates.txt"))
                .Select(l => l.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                .Where(p => p.Length == 3 && !p[0].StartsWith("#")).ToList();
            string path = ctx.Request.Url.AbsolutePath;
            if (path.StartsWith("/download/"))
            {
                var file = held.FirstOrDefault(p => "/download/" + p[2] == path);
                if (file == null) Program.Reply(ctx, 404, "text/plain", "");
                else Program.Reply(ctx, 200, "application/octet-stream", File.ReadAllBytes(Path.Combine(dir, file[2])));
                return;
            }
            var f = Program.Fields(ctx.Request);
            string code, version;
            f.TryGetValue("code", out code);
            f.TryGetValue("version", out version);
            var prog = held.FirstOrDefault(p => p[0] == code);
            string answer;
            if (prog == null) answer = "none";
            else if (!Older(version ?? "", prog[1])) answer = "ok";
            else answer = ctx.Request.Url.GetLeftPart(UriPartial.Authority) + "/download/" + prog[2];
            Program.Reply(ctx, 200, "text/plain", answer);
        }

        static bool Older(string sent, string held)
        {
            Version a, b;
            if (Version.TryParse(sent, out a) && Version.TryParse(held, out b)) return a < b;
            return sent != held;
        }
    }
}
