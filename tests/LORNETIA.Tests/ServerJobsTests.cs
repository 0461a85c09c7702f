/*
 * Runs the update check and two Formmain jobs end to end against local stub servers, each in its
 * own temporary folder. The form tests call initMaintable before touching the table, and reach the
 * private fields maintable and wordmodel through the Field helper.
 */
using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using NPOI.XWPF.UserModel;
using Xunit;

namespace LORNETIA.Tests
{
    // The update and OCR tests need the stand-in servers that .ci/test starts (stubs/Servers/start.sh).
    public class ServerJobsTests
    {
        /// <summary>
        /// Reads a private instance field of the form by reflection; a non-null value is written
        /// before the read, so passing null only reads.
        /// </summary>
        static object Field(Formmain fm, string name, object value = null)
        {
            var f = typeof(Formmain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
            if (value != null) f.SetValue(fm, value);
            return f.GetValue(fm);
        }

        static string TempDir()
        {
            // The N format gives 32 hex digits with no hyphens, so each call gets a fresh folder
            // and the tests do not share output.
            string d = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        [Fact]
        public void UpdateCheckSaysUpToDateOrOffersTheDownload()
        {
            var up = new UpdateProgram();
            string url = ConfigurationManager.AppSettings["updateaddress"];
            // As asserted, version 1.0.0 gets ok and the older 0.9 gets a download link on local
            // port 8702, which is then fetched into a file that must not be empty.
            Assert.Equal("ok", up.checkProgramVersion(Parameter.m39, "1.0.0", url));
            string download = up.checkProgramVersion(Parameter.m39, "0.9", url);
            Assert.StartsWith("http://127.0.0.1:8702/download/", download);
            string saved = Path.Combine(TempDir(), "update");
            up.downLoadFile(saved, download);
            Assert.True(new FileInfo(saved).Length > 0);
        }

        [Fact]
        public void IdCardOcrAddsARowPerImageWithTheText()
        {
            // Three images: more requests than the two connections a host gets at a time.
            string dir = TempDir();
            using (var bmp = new Bitmap(520, 160))
            using (var g = Graphics.FromImage(bmp))
            using (var font = new Font("WenQuanYi Micro Hei", 60))
            {
                // White background and black text, saved three times, so every image should read
                // as the same name.
                g.Clear(Color.White);
                g.DrawString("王小明", font, Brushes.Black, 20, 20);
                foreach (var name in new[] { "card1.png", "card2.png", "card3.png" }) bmp.Save(Path.Combine(dir, name));
            }
            using (var fm = new Formmain(new string[0]))
            {
                fm.initMaintable(20);
                fm.DirectorOcr(dir);
                var table = (DataTable)Field(fm, "maintable");
                Assert.Equal(3, table.Rows.Count);
                // Each row must hold the drawn name in column 0 and its romanised form in column
                // 1.
                Assert.All(table.Rows.Cast<DataRow>(), r => Assert.Equal("王小明|Wang Xiaoming", r[0] + "|" + r[1]));
            }
        }

        [Fact]
        public void WordMergeWritesOneDocumentPerRowWithTheKeysReplaced()
        {
            string dir = TempDir(), model = Path.Combine(dir, "model.docx");
            var doc = new XWPFDocument();
            doc.CreateParagraph().CreateRun().SetText("{%A}:{%B} {%NOW()+30}");
            using (var fs = File.Create(model)) doc.Write(fs);
            using (var fm = new Formmain(new string[0]))
            {
                fm.initMaintable(20);
                var table = (DataTable)Field(fm, "maintable");
                // Rows fill columns A and B; both grid rows are selected and wordmodel points at
                // the template before the merge runs.
                table.Rows.Add("c1", "张三");
                table.Rows.Add("c2", "李四");
                fm.dataGridView1.DataSource = table;
                fm.dataGridView1.Rows[0].Selected = fm.dataGridView1.Rows[1].Selected = true;
                Field(fm, "wordmodel", model);
                // Key column A names each output, so c1.doc and c2.doc are expected in dir.
                fm.printWrodFile("onlyfile", dir, "A");
            }
            // {%NOW()+30} is expected to become today plus 30 days, so c1.doc should read c1:张三
            // followed by that date.
            string date = DateTime.Now.AddDays(30).ToString("yyyy-MM-dd");
            foreach (var row in new[] { "c1:张三", "c2:李四" })
                using (var fs = File.OpenRead(Path.Combine(dir, row.Substring(0, 2) + ".doc")))
                    Assert.Equal(row + " " + date, new XWPFDocument(fs).Paragraphs[0].ParagraphText);
        }
    }
}
