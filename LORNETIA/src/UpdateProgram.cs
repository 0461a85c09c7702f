using System.Collections.Generic;
using System.Net;

namespace LORNETIA
{
    /// <summary>
    /// Asks the update server whether a newer version of the program exists, and downloads it.
    /// </summary>
    public class UpdateProgram
    {
        /// <summary>
        /// Returns "ok" when the version is current, "none" when the server knows no such program,
        /// the download address of a newer version, or "" when the server cannot be reached.
        /// </summary>
        public string checkProgramVersion(string programcode, string version, string url)
        {
            Dictionary<string, string> list = new Dictionary<string, string>();
            list.Add("code", programcode);
            list.Add("version", version);
            string result = MyHttpWebQuest.httpRequest(url, JsonHelper.ToJson(list));
            if (result == "ok" || result == "none" || result.StartsWith("http"))
            {
                return result;
            }
            return "";
        }

        public void downLoadFile(string savePath, string url)
        {
            using (WebClient client = new WebClient())
            {
                client.DownloadFile(url, savePath);
            }
        }
    }
}
