// Stand-in for the ocr.space web service (POST /Parse/Image) that Formmain.OcrAndTemplates ocr() calls.
// Takes the form fields base64Image and language, reads the image with Debian's tesseract (chi_sim),
// and answers with the JSON that Formmain.OcrAndTemplates reads: ParsedResults[0] with ParsedText, HasOverlay,
// FileParseExitCode, OCRExitCode and SearchablePDFURL.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace StubServers
{
    static class OcrServer
    {
        public static void Handle(HttpListenerContext ctx)
        {
            var f = Program.Fields(ctx.Request);
            string img, lang;
            if (!f.TryGetValue("base64Image", out img) || img == "")
            {
                Program.Reply(ctx, 400, "application/json", "{\"OCRExitCode\":99,\"IsErroredOnProcessing\":true}");
                return;
            }
            f.TryGetValue("language", out lang);
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(file, Convert.FromBase64String(img.Substring(img.IndexOf(',') + 1).Replace(' ', '+')));
                var p = Process.Start(new ProcessStartInfo("tesseract", "\"" + file + "\" stdout -l " + (lang == "eng" ? "eng" : "chi_sim+eng"))
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, StandardOutputEncoding = Encoding.UTF8 });
                p.StandardError.ReadToEndAsync();
                string text = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    Program.Reply(ctx, 500, "application/json", "{\"OCRExitCode\":3,\"IsErroredOnProcessing\":true}");
                    return;
                }
                // tesseract sets spaces between Chinese characters; ocr.space does not, and ends lines with \r\n
                text = Regex.Replace(text, @"(?<=[\u3000-\u9fff\uff00-\uffef])[ ]+(?=[\u3000-\u9fff\uff00-\uffef])", "");
                text = Regex.Replace(text.Trim(), @"\s*\n\s*", "\r\n");
                string r = "{\"TextOverlay\":{\"Lines\":[],\"HasOverlay\":false,\"Message\":\"\"},\"TextOrientation\":\"0\",\"HasOverlay\":false,"
                    + "\"FileParseExitCode\":1,\"OCRExitCode\":1,\"SearchablePDFURL\":\"\",\"ParsedText\":\"" + Json(text) + "\",\"ErrorMessage\":\"\",\"ErrorDetails\":\"\"}";
                Program.Reply(ctx, 200, "application/json", "{\"ParsedResults\":[" + r + "],\"OCRExitCode\":1,\"IsErroredOnProcessing\":false,\"SearchablePDFURL\":\"\"}");
            }
            finally { File.Delete(file); }
        }

        static string Json(string s)
        {
            var b = new StringBuilder();
            foreach (char c in s)
                if (c == '"' || c == '\\') b.Append('\\').Append(c);
                else if (c < ' ') b.Append("\\u").Append(((int)c).ToString("x4"));
                else b.Append(c);
            return b.ToString();
        }
    }
}
