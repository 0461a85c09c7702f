/*
 * Adds OCR import, template handling, grid search and persisted settings to the main form. `ocr`
 * posts an image file as URL-encoded base64 to the endpoint set in the exe config, reads the first
 * parsed result from the JSON reply, and appends it as a new row of `maintable`, with a
 * spelled-out form of the text built through `GetPinyin`. Template entries from `lstTemplate` open
 * either as one template or, when joined by ';', as a multi-page set kept in `multipage` and
 * flagged by `ismultipage`. Settings are written back to the exe configuration: checkbox handlers
 * go through `updateconfig`, and each write opens the file anew and saves it at once. Keyword
 * search walks `dataGridView1`, using `lastfindrow` to resume from the row after the last hit.
 */
using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace LORNETIA
{
    public partial class Formmain : Form
    {
        /// <summary>
        /// Returns a romanized syllable for one character, checking a fixed lookup table first and
        /// the PinYinConverter library second.
        /// </summary>
        public string getCharPin(char obj)
        {
            string source = obj.ToString() ?? "";
            // `numArray` and `strArray2` are parallel arrays of equal length: the entry at index i
            // of the second is the result for the character at index i of the first.
            string[] numArray = new string[]
            {
                "八", "吧", "笆", "八", "疤", "巴", "拔", "跋", "扒", "的", "把", "把", "伯", "伯", "拨", "波", "伺", "玻", "播", "嗨", "啊", "爱", "找", "姥", "拍",
                "排", "派", "羞", "置", "姥", "哼", "爷", "也", "女", "川", "排", "二", "哼", "派", "犯", "部", "雕", "了", "额", "咯"
            };
            string[] strArray2 = new string[]
            {
                "ba", "ba", "ba", "ba", "ba", "ba", "ba", "ba", "ba", "ba", "ba", "ba", "bai", "ba", "ba", "ba", "bo", "bo", "bo", "ai", "ai", "ai", "zhai", "lai",
                "pai", "pai", "pai", "zhi", "zhe", "zhai", "ye", "ye", "qu", "zhong", "er", "pai", "pai", "ye", "pai", "diao", "le", "e", "ba", "fa", "dui"
            };
            int index = -1;
            // Linear search that stops at the first match, so for a character listed more than
            // once, later entries are never reached.
            for (int i = 0; i < numArray.Length; i++)
            {
                if (source == numArray[i])
                {
                    index = i;
                    break;
                }
            }
            if (index > -1)
            {
                return strArray2[index];
            }
            string str2 = "";
            try
            {
                // Takes the first reading the converter gives; the library spells readings with a
                // trailing tone digit, so a reading "BA1" becomes "BA".
                string str3 = new Microsoft.International.Converters.PinYinConverter.ChineseChar(obj).Pinyins[0].ToString();
                str2 = str3.Substring(0, str3.Length - 1);
            }
            catch
            {
                // Characters the converter cannot handle, such as Latin letters or digits, throw
                // and fall back to the character itself, so "A" returns "A".
                str2 = obj.ToString();
            }
            return str2;
        }

        /// <summary>
        /// Certificate callback that accepts a server only when there are no SSL policy errors at
        /// all.
        /// </summary>
        public bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Reads the endpoint and key from the exe config, so "appkey" and "ocraddress" must exist
        /// there; a missing key makes the indexer return null and `.Value` throw.
        /// </summary>
        private void ocr(string filename)
        {
            string appid = ConfigurationManager.OpenExeConfiguration(
                           ConfigurationUserLevel.None)
                           .AppSettings.Settings["appkey"].Value;
            // 接口模式： 图片
            string Method = "POST";
            // 服务器地址
            string URL = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["ocraddress"].Value;
            // 发送请求的数据 传输图片文件的base64编码内容

            string Content = "";

            System.IO.FileStream pFileStream = null;
            pFileStream = new System.IO.FileStream(filename, System.IO.FileMode.Open);
            System.IO.BinaryReader pReader = new System.IO.BinaryReader(pFileStream);
            // The whole file is read in one call, converted to base64, then URL-encoded so that
            // '+', '/' and '=' survive the form body.
            string img = System.Web.HttpUtility.UrlEncode(System.Convert.ToBase64String(pReader.ReadBytes(System.Convert.ToInt32(pFileStream.Length))));
            // Closing the reader also closes `pFileStream` underneath it, releasing the file
            // before the network call.
            pReader.Close();

            string language = "chs";// 识别 语言设置

            // 数据格式：application/x-www-form-urlencoded
            // 传递图片格式文件，需要Base64编码，并URLEncode
            Content = "base64Image=" + img + "&language=" + language;

            // 创建请求
            HttpWebRequest httpRequest = null;
            HttpWebResponse httpResponse = null;
            // `ServicePointManager.ServerCertificateValidationCallback` is process-wide, so
            // setting it here affects every later HTTPS request made by the application.
            if (URL.Contains("https"))
            {
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                httpRequest = (HttpWebRequest)WebRequest.CreateDefault(new Uri(URL));
            }
            else
            {
                httpRequest = (HttpWebRequest)WebRequest.Create(URL);
            }
            httpRequest.Method = Method;
            httpRequest.Headers.Add("apikey", "೨" + appid);
            httpRequest.ContentType = "application/x-www-form-urlencoded";
            // The body is written only when there is content; writing it opens the request stream,
            // which has to happen before `GetResponse`.
            if (0 < Content.Length)
            {
                byte[] payload = System.Text.Encoding.UTF8.GetBytes(Content);
                using (System.IO.Stream writer = httpRequest.GetRequestStream())
                {
                    writer.Write(payload, 0, payload.Length);
                }
            }

            // 接收 返回
            try
            {
                // Any HTTP error status or network failure ends up in the catch; the error
                // response, which may be null, is closed and the method returns without adding a
                // row.
                httpResponse = (HttpWebResponse)httpRequest.GetResponse();
            }
            catch (WebException ex)
            {
                httpResponse = (HttpWebResponse)ex.Response;
                httpResponse?.Close();
                return;
            }
            // 显示 当前 请求的 返回状态
            Console.WriteLine(httpResponse.StatusCode);
            // 显示 当前 请求的 类型： GET POST
            Console.WriteLine(httpResponse.Method);
            // 显示 HTTP 应答头
            Console.WriteLine(httpResponse.Headers);

            JObject jsresult;
            using (System.IO.StreamReader reader = new System.IO.StreamReader(httpResponse.GetResponseStream(), Encoding.GetEncoding("UTF-8")))
            {
                // Assumes the reply is a JSON object; each field below is read from the first
                // element of "ParsedResults".
                jsresult = (JObject)JsonConvert.DeserializeObject(reader.ReadToEnd());
            }
            httpResponse.Close();
            string ocrresult = jsresult["ParsedResults"][0]["ParsedText"].ToString();
            string confidence = jsresult["ParsedResults"][0]["HasOverlay"].ToString();
            string errormessage = jsresult["ParsedResults"][0]["FileParseExitCode"].ToString();
            string successmessage = jsresult["ParsedResults"][0]["OCRExitCode"].ToString();
            string searchtype = jsresult["ParsedResults"][0]["SearchablePDFURL"].ToString();

            // An empty recognized text adds no row.
            if (ocrresult != "")
            {

            }
            else
            {
                return;
            }
            String text = ocrresult;
            int length = ocrresult.Length;

            DataRow r = maintable.NewRow();

            // `mobile` holds the "HasOverlay" text and `company` the "OCRExitCode" text; they go
            // into columns 2 and 4 as they are.
            string mobile = confidence, company = successmessage;
            r[0] = text;
            r[2] = mobile;
            r[3] = successmessage;
            r[4] = company;


            // Splits the text into its first character and the rest; `text` must hold at least one
            // character, which the empty check above guarantees.
            string first = text.Substring(0, 1);
            string second = text.Substring(1);
            string sp = GetPinyin(first);
            string sp1 = GetPinyin(second);
            // Keeps the first letter of each part as returned and lower-cases the rest, joined by
            // a space; if `GetPinyin` returned "ZHANG" and "SAN", column 1 would be "Zhang San".
            string sp2 = sp.Substring(0, 1) + sp.Substring(1).ToLower() + " " + sp1.Substring(0, 1) + sp1.Substring(1).ToLower();

            r[1] = sp2;


            // Column 3 is overwritten here: when "HasOverlay" is "True" it gets a warning that
            // recognition may be wrong, otherwise it is cleared.
            if (confidence == "True")
            {
                r[3] = "识别可能出错误";
            }
            else
            {
                r[3] = "";
            }
            maintable.Rows.Add(r);
        }

        /// <summary>
        /// Stores all listed template entries in "commonlyusedtemplates" as one string, joined with ','.
        /// </summary>
        void saveCommonTemplate()
        {
            string combine = "";
            // Adds the separator only between entries, so items a, b, c give "a,b,c", and an empty
            // list stores "".
            for (int i = 0; i < lstTemplate.Items.Count; i++)
            {
                if (combine != "")
                {
                    combine = combine + ",";
                }
                combine = combine + lstTemplate.Items[i].ToString();
            }
            System.Configuration.Configuration config1 = System.Configuration.ConfigurationManager.OpenExeConfiguration(
            System.Configuration.ConfigurationUserLevel.None);
            config1.AppSettings.Settings["commonlyusedtemplates"].Value = combine;
            config1.Save();
        }


        void btnadd_Click(object sender, EventArgs e)
        {
        }

        void btndelete_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Resets the selected model and rebuilds `multipage` from the ';'-separated list; a
        /// trailing ';' would add an empty entry that is counted too.
        /// </summary>
        void openmultimodel(String allfilename)
        {
            multipage.Clear();
            selectedmodel = "";
            String s = "";
            string[] alls = allfilename.Split(';');
            foreach (string item in alls)
            {
                multipage.Add(item);
                // `s` collects the names, each preceded by a space, for the title and status text.
                s = s + " " + item;
            }
            // Multi-page mode starts at two entries; it turns on the confirm checkbox and the
            // pause-time fields, and fills the pause time from config only when the stored value
            // is not empty.
            if (multipage.Count > 1)
            {
                chkconfirm.Visible = true;
                ismultipage = true;
                string pausetime = ConfigurationManager.OpenExeConfiguration(
                   ConfigurationUserLevel.None)
                   .AppSettings.Settings["pausetime"].Value;
                if (pausetime != "")
                {
                    txtpausetime.Text = pausetime;
                }
                lblpausetime.Visible = true;
                txtpausetime.Visible = true;
            }
            else
            {
                ismultipage = false;
                chkconfirm.Visible = false;
            }
            // The title shows the count and the names, e.g. "a;b" gives `maintext` + " -- 2： a b";
            // the status label repeats this after "共" (total).
            this.Text = maintext + " -- " + multipage.Count.ToString() + "：" + s;
            lblstatus.Text = "共" + multipage.Count.ToString() + "：" + s;
        }
        void btnOpen_Click(object sender, EventArgs e)
        {

            if (lstTemplate.SelectedItem != null)
            {
                string filename = lstTemplate.SelectedItem.ToString();
                // A name without ';' opens as a single template, so the multi-page path is only
                // reached with at least two entries.
                if (filename.IndexOf(';') < 0)
                {
                    ismultipage = false;
                    bool nodatarow = false;
                    // `nodatarow` is true when `maintable` holds zero or one rows and is passed on
                    // to `opentemplate`.
                    if (maintable.Rows.Count <= 1)
                    {
                        nodatarow = true;
                    }

                    opentemplate(filename, nodatarow);
                    // Printing right after opening runs only when `cbxPrint` is checked.
                    if (cbxPrint.Checked)
                    {
                        toolprint_Click(null, null);
                    }
                }
                else
                {
                    openmultimodel(filename);
                }
            }
            else
            {
                // Shown when nothing is selected; the message asks the user to double-click a
                // template.
                System.Windows.Forms.MessageBox.Show("请双击鼠标选中模板！");
            }
        }
        void lstTemplate_DoubleClick(object sender, EventArgs e)
        {
            btnOpen_Click(null, null);
        }

        /// <summary>
        /// Stores "是" (yes) or "否" (no) under `key`; `sender` must be a CheckBox and `key` must
        /// already exist in the config, or the call throws.
        /// </summary>
        void updateconfig(object sender, string key)
        {
            System.Configuration.Configuration config1 = System.Configuration.ConfigurationManager.OpenExeConfiguration(
                System.Configuration.ConfigurationUserLevel.None);
            if ((sender as CheckBox).Checked)
            {
                config1.AppSettings.Settings[key].Value = "是";
            }
            else
            {
                config1.AppSettings.Settings[key].Value = "否";
            }
            config1.Save();
        }
        void cbxPrint_Click(object sender, EventArgs e)
        {
            updateconfig(sender, "scanprint");
        }


        void txtSerialField_TextChanged(object sender, EventArgs e)
        {
            // Saves on every edit whose text differs from `serialfield`; `serialfield` is not
            // updated here, so each keystroke that differs writes the config again.
            if (serialfield != txtSerialField.Text)
            {
                System.Configuration.Configuration config1 = System.Configuration.ConfigurationManager.OpenExeConfiguration(
                System.Configuration.ConfigurationUserLevel.None);
                config1.AppSettings.Settings["serialfield"].Value = txtSerialField.Text;
                config1.Save();
            }
        }
        void txtKeyWord_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Runs only on Enter (character code 13).
            if (e.KeyChar == 13)
            {
                lblstatus.Text = "";
                dataGridView1.CurrentCell = null;
                txtKeyWord.SelectAll();
                string str = txtKeyWord.Text;
                // Scans row by row from `lastfindrow`, then cell by cell, and stops at the first
                // cell whose text contains the keyword; an empty keyword matches the first
                // non-null cell.
                for (int i = lastfindrow; i < dataGridView1.Rows.Count; i++)
                {
                    for (int j = 0; j < dataGridView1.Columns.Count; j++)
                    {
                        if (dataGridView1.Rows[i].Cells[j].Value != null && dataGridView1.Rows[i].Cells[j].Value.ToString().Contains(str))
                        {
                            dataGridView1.Rows[i].Selected = true;
                            dataGridView1.CurrentCell = dataGridView1.Rows[i].Cells[j];
                            // The next Enter resumes at the following row, so further matches in
                            // the same row are skipped.
                            lastfindrow = i + 1;
                            lblstatus.Text = " 所在行：";
                            // In scan-print mode the hit is printed at once, and the search
                            // position and keyword are cleared for the next scan.
                            if (cbxscanprint.Checked)
                            {
                                toprint();
                                lastfindrow = 0;
                                txtKeyWord.Text = "";
                            }
                            return;
                        }
                    }
                }
                // With no match the position resets, so the next Enter searches again from the top
                // row.
                lastfindrow = 0;
            }
        }

        void menumasterdetail_Click(object sender, EventArgs e)
        {
        }

        void button2_Click_3(object sender, EventArgs e)
        {
        }
        void menuitem_setstartguide_Click(object sender, EventArgs e)
        {
            System.Configuration.Configuration config1 = System.Configuration.ConfigurationManager.OpenExeConfiguration(
                System.Configuration.ConfigurationUserLevel.None);
            // Sets "ShowTemplateSelection" to "是"; the key must already exist in the config.
            config1.AppSettings.Settings["ShowTemplateSelection"].Value = "是";
            config1.Save();
        }

        void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            SolidBrush v_SolidBrush = new SolidBrush(dataGridView1.RowHeadersDefaultCellStyle.ForeColor);
            // Draws a 1-based row number into the row header, offset 10 px right and 6 px down, so
            // row index 0 shows "1".
            e.Graphics.DrawString((e.RowIndex + 1).ToString(System.Globalization.CultureInfo.CurrentUICulture), dataGridView1.DefaultCellStyle.Font,
                                  v_SolidBrush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 6);
        }
        void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            updateconfig(sender, "DoubleClickToPrint");
        }
        void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            updateconfig(sender, "AllowJoinRowsPrint");
        }

        void chbquerydatabase_CheckedChanged(object sender, EventArgs e)
        {
            updateconfig(sender, "ShowDetailPreview");
        }

        void cbxscanprint_CheckedChanged(object sender, EventArgs e)
        {
            updateconfig(sender, "EnableScanDetail");
        }

        void lblstatus_Click(object sender, EventArgs e)
        {

        }

        void printerproperty_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.PrintDialog printDialog1 = new System.Windows.Forms.PrintDialog();
            // Opens the dialog on the printer named in `printersList` and writes the chosen name
            // back only when the user confirms with OK.
            printDialog1.PrinterSettings.PrinterName = this.printersList.Text;
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                this.printersList.Text = printDialog1.PrinterSettings.PrinterName;
            }
        }

        void toolmenuClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        void txtKeyWord_TextChanged(object sender, EventArgs e)
        {
            // Any keyword edit restarts the Enter search at the first row.
            this.lastfindrow = 0;
        }

        void toolwordpreview_Click(object sender, EventArgs e)
        {

        }

        void toolmenubillA_Click(object sender, EventArgs e)
        {

        }

        void toolmenubillB_Click(object sender, EventArgs e)
        {

        }

        void toolmenubillC_Click(object sender, EventArgs e)
        {

        }

        void toolmenubillD_Click(object sender, EventArgs e)
        {

        }

        void toolmenubillE_Click(object sender, EventArgs e)
        {

        }

        void toolmenubillF_Click(object sender, EventArgs e)
        {

        }
        void toolmenubillG_Click(object sender, EventArgs e)
        {

        }

        void toolmenubillH_Click(object sender, EventArgs e)
        {

        }



        void contextPreview_Click(object sender, EventArgs e)
        {
            // Reuses the toolbar preview handler with null arguments.
            toolpreview_Click(null, null);
        }
    }

}
