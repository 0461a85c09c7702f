// Stand-in for the online registration server of Fm3 (remoteaddress, MyHttpWebQuest.httpRequest):
// it refuses every request with "error", the reply Fm3.onlineregister reads as a refusal.
using System.Net;

namespace StubServers
{
    static class LicenceServer
    {
        public static void Handle(HttpListenerContext ctx)
        {
            Program.Fields(ctx.Request);
            Program.Reply(ctx, 200, "text/plain", "error");
        }
    }
}
