/*
 * Shows a registration dialog and decides whether the program may run, using a signed machine
 * identifier and a trial record kept in one current-user registry key. The machine identifier
 * comes from the processor ID, falling back to the BIOS serial and then the baseboard serial.
 * Online registration sends that identifier and the text-box entry to the address in the
 * "registeraddress" app setting. It accepts the reply only if it is an RSA-SHA1 signature over the
 * identifier, and then stores it in the registry. ifactive re-checks the stored value at startup,
 * while istryexpired and checkdate maintain a DES-encrypted use counter and start time in the same
 * key.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Configuration;
using System.Security.Cryptography;
using System.Management;
using Microsoft.Win32;

namespace LORNETIA
{
    public class Fm3 : Form
    {
        private String filepath;
        /// <summary>
        /// RSA public key in XML form; verify accepts only signatures made with the matching
        /// private key.
        /// </summary>
        private String pubkey;
        /// <summary>
        /// Holds the outcome of the last ifactive check or registration attempt.
        /// </summary>
        private bool isactive;        

        public bool byhand = false;
        /// <summary>
        /// Registration endpoint, read once at construction; it is public, so a caller can replace
        /// it before the user registers.
        /// </summary>
        public String remoteaddress;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox emailbox;
        private System.Windows.Forms.Button onlinereg;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblstatus;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblonlinebuy;

        public Fm3()
        {
            filepath = @"hsfgjsldfwerxewr";
            pubkey = @"<RSAKeyValue><Modulus>rTcYYkdH1/2Ch58LuUTcr23S9cXf9zBnjfZNZEF7X5F2G3qoa713bzZzGptij5iNRlwo9r19of+EJuBXgS4JAA==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
            // The "registeraddress" key must exist in appSettings, because a missing key gives a
            // null entry and reading Value then throws, so the form cannot be constructed.
            remoteaddress = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["registeraddress"].Value;
            // Controls exist only after this call, so ifactive and the click handlers must not run
            // before construction finishes.
            InitializeComponent();
           
        }

        /// <summary>
        /// Returns the trimmed SerialNumber of the first Win32_BIOS instance, or an empty string
        /// when WMI returns no instances.
        /// </summary>
        private string getbios()
        {
            string S = string.Empty;
            ManagementObjectSearcher MOS = new ManagementObjectSearcher("Select * From Win32_BIOS");
            foreach (ManagementObject MO in MOS.Get())
            {
                S = MO["SerialNumber"].ToString();
                break;
            }
            return S.Trim();
        }

        /// <summary>
        /// S starts empty, so the processor ID is always tried first; the BIOS serial is queried
        /// only if that is empty, and the baseboard serial only if both are. For example,
        /// ProcessorId "ABC " yields "ABC" and no further query runs. This value is what the server
        /// signs, so changing the order changes the identifier and invalidates keys already stored.
        /// </summary>
        private string getboard()
        {
            string S = string.Empty;
            if (S == "")
            {
                S = getcpuid();
                    
            }
            if (S == "")
            {
                S = getbios();
            }
            if (S == "")
            {
                ManagementObjectSearcher MOS = new ManagementObjectSearcher("Select * From Win32_BaseBoard");
                foreach (ManagementObject MO in MOS.Get())
                {
                    S = MO["SerialNumber"].ToString();
                    break;
                }
            }
            return S.Trim();
        }


        /// <summary>
        /// Returns the trimmed ProcessorId of the first Win32_Processor instance, or an empty
        /// string if there are none.
        /// </summary>
        private string getcpuid()
        {
            string cpuInfo = "";//cpu序列号

            ManagementClass mc = new ManagementClass("Win32_Processor");
            foreach (ManagementObject mo in mc.GetInstances())
            {
                cpuInfo = mo.Properties["ProcessorId"].Value.ToString();
                break;
            }
            return cpuInfo.Trim();
        }



        /// <summary>
        /// Returns the stored signature string, or an empty string when the key or value is absent
        /// or any registry exception occurs.
        /// </summary>
        public string readregfile()
        {
            string result = "";
            RegistryKey CUser = Registry.CurrentUser;
            try
            {
                RegistryKey CU = CUser.OpenSubKey(@"Software\DATISUP20190203\sysreg", true);

                if (CU != null)
                {

                    object o = CU.GetValue("hsfgjsldfwerxewr");
                    if (o != null)
                    {
                        result = o.ToString();
                    }
                    CU.Close();
                }
            }
            catch (Exception ex)
            {

            }
            CUser.Close();
            return result;
            
        }

        /// <summary>
        /// An empty key returns false before any WMI or crypto work. Otherwise the key is
        /// base64-decoded and checked as a PKCS#1 v1.5 signature over the SHA-1 hash of this
        /// machine's identifier. Input that is not valid base64 throws FormatException, which is
        /// not caught here.
        /// </summary>
        private bool verify(string regkey)
        {
            if (regkey == "")
            {
                return false;
            }
            string hardware = getboard();
            // Create a new instance of the RSACryptoServiceProvider class. 
            using (System.Security.Cryptography.RSACryptoServiceProvider RSA = new RSACryptoServiceProvider())
            {
                RSA.FromXmlString(pubkey);
                RSAPKCS1SignatureDeformatter RSADeformatter = new RSAPKCS1SignatureDeformatter(RSA);

                // This must match the hash computed below, or every signature fails.
                RSADeformatter.SetHashAlgorithm("SHA1");
                //verify key match
                byte[] result = Convert.FromBase64String(regkey);
                SHA1Managed sha = new SHA1Managed();
                // Encoding.ASCII turns any non-ASCII character into '?', so the server must hash
                // the identifier the same way.
                byte[] hashvalue = sha.ComputeHash(Encoding.ASCII.GetBytes(hardware));
                if (RSADeformatter.VerifySignature(hashvalue, result))
                {

                    return true;
                }
                else
                {
                    return false;
                }

            }
        }


        /// <summary>
        /// Creates the key if it is missing and reopens it writable, then stores the value under
        /// the same name readregfile reads, so a later ifactive call can find it.
        /// </summary>
        private void writeregfile(string info)
        {

            RegistryKey CUser = Registry.CurrentUser;

            RegistryKey CU = CUser.OpenSubKey(@"Software\DATISUP20190203\sysreg", true);
            if (CU == null)
            {
                CUser.CreateSubKey(@"Software\DATISUP20190203\sysreg");
                CU = CUser.OpenSubKey(@"Software\DATISUP20190203\sysreg", true);
            }
            if (CU != null)
            {

                CU.SetValue("hsfgjsldfwerxewr", info); // Using CU to write to the registry subkey  

                CU.Close();
            }

            CUser.Close();
        }



        /// <summary>
        /// The text-box entry goes out under the "mobile" field and the machine identifier under
        /// "hardware", serialized by JsonHelper and passed to MyHttpWebQuest.httpRequest.
        /// </summary>
        public string WebRequestCall(string url,string mobile,string hardware)
        {

            Dictionary<string, string> list = new Dictionary<string, string>();
            list.Add("mobile", mobile);
            list.Add("hardware", hardware);
            string data = JsonHelper.ToJson(list);
            string returnResult= MyHttpWebQuest.httpRequest(url,data);
            return returnResult;
        }




        private void register_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// An empty identifier fails without any network call. The reply is trimmed, so " error\n"
        /// counts as the literal "error". Any other reply is treated as a signature, and it is
        /// written to the registry only after verify accepts it for this machine.
        /// </summary>
        private bool onlineregister()
        {
            string board = getboard();
            if (board=="")
            {
                return false;
            }
            String addr = remoteaddress;
            string resreturn = WebRequestCall(addr,emailbox.Text,board);
            
            resreturn = resreturn.Trim();
            if (resreturn == "error")
                return false;
            
                
            else
                
            if (verify(resreturn))
            {
                writeregfile(resreturn);
                return true;
                

            }
            return false;
        }
        
        /// <summary>
        /// Wired to the onlinereg button; an empty text box does nothing. On success DialogResult
        /// is OK and the form closes, so a caller's ShowDialog returns OK. On failure the button is
        /// re-enabled and the form stays open.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (emailbox.Text == "")
            {
                return;
            }
            else
            {
                //如果是在线注册
                if (onlineregister())
                {
                    isactive = true;
                    onlinereg.Enabled = false;
                    this.DialogResult = DialogResult.OK;
                    Close();

                }
                else
                {
                    isactive = false;
                    onlinereg.Enabled = true;
                }
                




            }
            

        }

        /// <summary>
        /// Verifies the stored signature against the current hardware. On success it hides
        /// groupBox1, which also contains the text box and button. If the processor ID or other
        /// identifier source changes, the stored value stops verifying.
        /// </summary>
        public bool ifactive()
        {
            string s=readregfile();
            if (verify(s))
            {
                isactive = true;
                onlinereg.Visible = false;

                emailbox.Visible = false;
                groupBox1.Visible = false;

                return true;
            }
            else
            {
                isactive = false;
                onlinereg.Enabled = true;
                return false;
               
            }
            

        }

        /// <summary>
        /// While the encrypted counter "z" decrypts to a value from 1 to 79, each call increments
        /// it and returns false; for example, 5 becomes 6. Otherwise, including a missing key or
        /// value, or any decrypt or parse exception, the result depends only on whether now is
        /// later than Parameter.m3. Parsing m3 happens outside the try, so a bad date string throws
        /// to the caller.
        /// </summary>
        public bool checkdate()
        {
            bool result = false;
            DateTime d2 = DateTime.Parse(Parameter.m3);
            DateTime dt = DateTime.Now;

            RegistryKey CUser = Registry.CurrentUser;
            try
            {
                RegistryKey CU = CUser.OpenSubKey(@"Software\DATISUP20190203\sysreg", true);

                if (CU != null)
                {

                    object o2 = CU.GetValue("z");
                    if (o2 != null)
                    {
                        string s2 = o2.ToString();
                        s2 = Decrypt(s2, "20170228");
                        int e2 = Convert.ToInt32(s2);
                        // At 79 the counter is written as 80, so the next call fails this test and
                        // falls through to the date check.
                        if (e2 < 80 && e2 > 0)
                        {
                            e2++;
                            s2 = Encrypt(e2+"", "20170228");

                            CU.SetValue("z", s2);

                            CU.Close();
                            return false;
                        }

                    }
                }
            }
            catch
            {

            }
            if (dt > d2)
            {
                result = true;
            }
            return result;

            
        }

        /// <summary>
        /// 检查试用信息，true不能运行
        /// </summary>
        /// <param name="days"></param>
        /// <returns></returns>
        public bool istryexpired(int days)
        {
            // True means the program must not run. A "co" value in Parameter.statement2
            // short-circuits everything else.
            bool blnReturn = false;
            if (Parameter.statement2 == "co")
            {
                return true;                
            }
            RegistryKey CUser = Registry.CurrentUser;
            try
            {
                RegistryKey CU = CUser.OpenSubKey(@"Software\DATISUP20190203\sysreg", true);

                if (CU != null)
                {

                    // Uses the same counter as checkdate. A "z" value that does not decrypt to an
                    // integer throws into the catch below, which reports expiry.
                    object o2 = CU.GetValue("z");
                    if (o2 != null)
                    {
                        string s2 = o2.ToString();
                        s2 = Decrypt(s2, "20170228");
                        int e2 = Convert.ToInt32(s2);
                        if (e2 < 80 && e2 > 0)
                        {
                            e2++;
                            s2 = Encrypt(e2 + "", "20170228");

                            CU.SetValue("z", s2);

                            CU.Close();
                            return false;
                        }
                    }
                    else
                    {
                        // When the key exists but has no counter, an encrypted fixed seed is
                        // written and this call reports not expired.
                        string st = @"taldavo";
                        st = Encrypt(st,"20170228");
                        CU.SetValue("z", st);
                        CU.Close();
                        return false;
                    }

                    object o = CU.GetValue("DesKey");
                    if (o != null)
                    {
                        string k = o.ToString();
                        k = Decrypt(k, "20170228");
                        DateTime time1 = DateTime.Parse(k);

                        // Expires when the stored start time plus days has passed, or when the
                        // start time lies in the future. For example, with start T and days 30,
                        // the trial expires once now passes T plus 30 days.
                        if (time1.AddDays(days) < DateTime.Now || time1>DateTime.Now)
                        {
                            blnReturn = true;
                        }
                        else
                        {
                            blnReturn = false;
                        }
                    }
                    else
                    {
                        blnReturn = true;
                    }
                    CU.Close();
                    DateTime d2 = DateTime.Parse(Parameter.m3);
                    if (DateTime.Now > d2)
                    {
                        // This return bypasses the "statement" settings write below.
                        return true;
                    }




                    
                }
                else
                {
                    // On first run the key is created and stores the encrypted current time as the
                    // trial start, together with the seeded counter.
                    string time2 = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    time2 = Encrypt(time2,"20170228");
                    CUser.CreateSubKey(@"Software\DATISUP20190203\sysreg");
                    CU = CUser.OpenSubKey(@"Software\DATISUP20190203\sysreg", true);
                    if (CU != null)
                    {
                        CU.SetValue("DesKey", time2);
                        string st = @"taldavo";
                        st = Encrypt(st,"20170228");
                        CU.SetValue("z", st);
                        CU.Close();
                        blnReturn = false;
                    }
                }
            }
            catch
            {
                // Any exception, such as bad hex, wrong padding or an unparseable date, counts as
                // expired.
                blnReturn = true;
            }
            if (blnReturn == true)
            {
                // Saves "co" into the exe's "statement" app setting, so the expiry persists beyond
                // the registry values.
                Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                cfa.AppSettings.Settings["statement"].Value = "co";
                cfa.Save();
            }

            return blnReturn;
        }




        /// <summary>
        /// DES with both key and IV set to the UTF-8 bytes of sKey, which must be exactly 8 bytes
        /// or the Key assignment throws. Default CBC mode with PKCS7 padding means output is whole
        /// 8-byte blocks written as uppercase hex. For example, a 7-byte input pads to one block
        /// and gives 16 characters.
        /// </summary>
        public string Encrypt(string stringToEncrypt, string sKey)

        {

            DESCryptoServiceProvider des = new DESCryptoServiceProvider();

            byte[] inputByteArray = Encoding.GetEncoding("UTF-8").GetBytes(stringToEncrypt);

            des.Key = System.Text.Encoding.UTF8.GetBytes(sKey);

            des.IV = System.Text.Encoding.UTF8.GetBytes(sKey);

            System.IO.MemoryStream ms = new System.IO.MemoryStream();

            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);

            cs.Write(inputByteArray, 0, inputByteArray.Length);

            cs.FlushFinalBlock();

            StringBuilder ret = new StringBuilder();

            foreach (byte b in ms.ToArray())
            {

                ret.AppendFormat("{0:X2}", b);

            }

            ret.ToString();

            return ret.ToString();



        }



        /// <summary>
        /// Reads the hex two characters at a time; a trailing odd character is ignored and a
        /// non-hex pair throws FormatException.
        /// </summary>
        public string Decrypt(string stringToDecrypt, string sKey)

        {

            DESCryptoServiceProvider des = new DESCryptoServiceProvider();

            byte[] inputByteArray = new byte[stringToDecrypt.Length / 2];

            for (int x = 0; x < stringToDecrypt.Length / 2; x++)

            {

                int i = (Convert.ToInt32(stringToDecrypt.Substring(x * 2, 2), 16));

                inputByteArray[x] = (byte)i;

            }

            des.Key = System.Text.Encoding.UTF8.GetBytes(sKey);

            des.IV = System.Text.Encoding.UTF8.GetBytes(sKey);

            System.IO.MemoryStream ms = new System.IO.MemoryStream();

            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);

            cs.Write(inputByteArray, 0, inputByteArray.Length);

            // Throws CryptographicException when the data was not produced with the same key,
            // because the padding does not check.
            cs.FlushFinalBlock();

            StringBuilder ret = new StringBuilder();

            // Encrypt used UTF-8 but this uses the system default encoding; both give the same
            // text for ASCII plaintext such as counters and timestamps.
            return System.Text.Encoding.Default.GetString(ms.ToArray());



        }

        private void register_Load(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void button1_Click_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the link with the system's default handler for it.
        /// </summary>
        private void lblonlinebuy_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://shop.example");
        }

        /// <summary>
        /// Disposes designer components, if any, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the onlinereg button's Click runs button1_Click, and lblonlinebuy's
        /// Click opens the link. label1, emailbox and onlinereg sit inside groupBox1.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.emailbox = new System.Windows.Forms.TextBox();
            this.onlinereg = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblstatus = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblonlinebuy = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(94, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // emailbox
            // 
            this.emailbox.Location = new System.Drawing.Point(83, 91);
            this.emailbox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.emailbox.Name = "emailbox";
            this.emailbox.Size = new System.Drawing.Size(373, 25);
            this.emailbox.TabIndex = 1;
            // 
            // onlinereg
            // 
            this.onlinereg.Location = new System.Drawing.Point(473, 87);
            this.onlinereg.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.onlinereg.Name = "onlinereg";
            this.onlinereg.Size = new System.Drawing.Size(176, 29);
            this.onlinereg.TabIndex = 2;
            this.onlinereg.Text = "onlinereg";
            this.onlinereg.UseVisualStyleBackColor = true;
            this.onlinereg.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.emailbox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.onlinereg);
            this.groupBox1.Location = new System.Drawing.Point(43, 20);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox1.Size = new System.Drawing.Size(788, 159);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "onlinereg";
            // 
            // lblstatus
            // 
            this.lblstatus.AutoSize = true;
            this.lblstatus.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblstatus.Location = new System.Drawing.Point(116, 231);
            this.lblstatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblstatus.Name = "lblstatus";
            this.lblstatus.Size = new System.Drawing.Size(116, 25);
            this.lblstatus.TabIndex = 21;
            this.lblstatus.Text = "lblstatus";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(116, 348);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(607, 27);
            this.label2.TabIndex = 22;
            this.label2.Text = "label2";
            // 
            // lblonlinebuy
            // 
            this.lblonlinebuy.AutoSize = true;
            this.lblonlinebuy.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblonlinebuy.ForeColor = System.Drawing.Color.Blue;
            this.lblonlinebuy.Location = new System.Drawing.Point(121, 279);
            this.lblonlinebuy.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblonlinebuy.Name = "lblonlinebuy";
            this.lblonlinebuy.Size = new System.Drawing.Size(193, 30);
            this.lblonlinebuy.TabIndex = 23;
            this.lblonlinebuy.Text = "lblonlinebuy";
            this.lblonlinebuy.Click += new System.EventHandler(this.lblonlinebuy_Click);
            // 
            // Fm3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(919, 426);
            this.Controls.Add(this.lblonlinebuy);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblstatus);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(100, 100);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Fm3";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fm3";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.register_FormClosing);
            this.Load += new System.EventHandler(this.register_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
