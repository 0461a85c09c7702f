/*
 * Lets the user write the rows of a grid-backed DataTable into a configured database table, or
 * pull rows from that table back into it, through either an Access (OleDb) or a SQL Server
 * connection chosen by the databasetype setting. The Load handler reads every setting and creates
 * only the connection for that type. Execute, queryTable, GetCount, FillTable and UpdateData
 * branch on databasetype the same way, and most of them open the connection, run one command and
 * close it again, so they can only be used after Load. Parameters travel as flat name/value pairs
 * in an object array. Queried rows are appended to maintable, and the chosen fuzzy fields and the
 * last working custom SQL are written back to the config file.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Configuration;

namespace LORNETIA
{
    public partial class fmSaveDataQuery : Form
    {
        string datasource = ""; //数据来源
        string statement1 = "";
        string statement2 = "";
        /// <summary>
        /// Holds a letter-prefixed column such as "F3"; btnSave_Click reads the number after the
        /// first character as a 1-based column.
        /// </summary>
        string repeatfield = "";//运行字段出现重复的字段
        System.Configuration.Configuration config;
        /// <summary>
        /// Only one of connection and sqlconn is created in Load, depending on databasetype; the
        /// helpers open and close it per call.
        /// </summary>
        OleDbConnection connection;
        System.Data.SqlClient.SqlConnection sqlconn;
        /// <summary>
        /// 保存结果集
        /// </summary>
        public DataTable maintable;
        /// <summary>
        /// Grid the title row is read from when titalRowid is set.
        /// </summary>
        public CustomDataGridView mainDataGrid;
        /// <summary>
        /// -1 means there is no title row; otherwise it is a row index used both in mainDataGrid
        /// and in maintable.
        /// </summary>
        public int titalRowid = -1;
        public DataGridViewRow TitleRow;
        /// <summary>
        /// Number of leading columns written by btnSave_Click; Load caps it at columns.
        /// </summary>
        public int LastCellNum;
        /// <summary>
        /// Set to true once any query has put database rows into maintable.
        /// </summary>
        public bool fromdatabase;
        public string tablename = "";
        public string databasetype = "";
        /// <summary>
        /// Default only; Load replaces it with the fieldlist setting.
        /// </summary>
        public string fieldlist = "F,G,H,I,J,K,L,M,N,O,P";
        public string fuzzyfield = "";//模糊查询的字段编号   
        public string sqlstatement = ""; //sql查询语句
        public Formmain main;
        /// <summary>
        /// Upper bound for LastCellNum.
        /// </summary>
        public int columns = 108;
        /// <summary>
        /// 初始化到数据表
        /// </summary>
        bool initmaintable;
        /// <summary>
        /// Only builds the controls; settings and connections are set up in the Load event.
        /// </summary>
        public fmSaveDataQuery()
        {
            InitializeComponent();
        }

        private void fmSaveDataQuery_Load(object sender, EventArgs e)
        {
            // Reads the exe's own config file; btnFuzzy_Click and btnBySQl_Click reopen it when
            // they save changed values.
            config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            string strconn = config.AppSettings.Settings["connectionStr"].Value;
            repeatfield = config.AppSettings.Settings["repeatfield"].Value;
            tablename = config.AppSettings.Settings["tableName"].Value;
            databasetype = config.AppSettings.Settings["databasetype"].Value;
            fieldlist = config.AppSettings.Settings["fieldlist"].Value;
            fuzzyfield = config.AppSettings.Settings["fuzzyfield"].Value;
            sqlstatement = config.AppSettings.Settings["sqlstatement"].Value;
            txtsql.Text = sqlstatement;
            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // An empty connection string ends Load here, so no connection is created and the field
            // list stays empty.
            if (strconn == "")
            {
                MessageBox.Show("连接字符串不能为空");
                return;
            }
            // Any databasetype other than "access" or "sqlserver" creates neither connection.
            if (databasetype== "access")
            {
                connection = new OleDbConnection(strconn);
            }
            else if (databasetype == "sqlserver")
            {
                sqlconn = new System.Data.SqlClient.SqlConnection(strconn);
            }
            if (titalRowid != -1)
            {
                TitleRow = mainDataGrid.Rows[titalRowid];
            }
            // For example, LastCellNum 150 becomes 108, which limits how many F columns
            // btnSave_Click writes.
            if (LastCellNum > columns)
            {
                LastCellNum = columns;
            }
            if (TitleRow != null)
            {
                for (int i = 0; i < LastCellNum; i++)
                {
                    string cellstr = Convert.ToString(TitleRow.Cells[i].Value);
                }
            }
            if (repeatfield != "")
            {
                try
                {
                    int num = Convert.ToInt32(repeatfield.Substring(1));

                }
                catch
                {
                    ;
                }
            }
           
            // SQL Server mode disables saving and lists the raw names from fieldlist;
            // getnumberfield returns those names as they are.
            if (databasetype == "sqlserver")
            {
                btnSave.Enabled = false;
                if (fieldlist != "")
                {
                    string[] outfield = fieldlist.Split(',');
                    for (int i = 0; i < outfield.Length; i++)
                    {
                        lbxgroup.Items.Add(outfield[i]);
                    }
                }
                if (fuzzyfield != "")
                {
                    for (int i = 0; i < lbxgroup.Items.Count; i++)
                    {
                        string searchitem = lbxgroup.Items[i].ToString();
                        // Selection is by substring containment, e.g. fuzzyfield "F,H" selects the
                        // items "F" and "H".
                        if (fuzzyfield.IndexOf(searchitem) >= 0)
                        {
                            lbxgroup.SelectedItems.Add(lbxgroup.Items[i]);
                        }
                    }
                  
                }
            }
            else if (databasetype == "access")
            {
                // Access mode lists the table's header labels instead, and fuzzyfield holds
                // 1-based positions in that list.
                AccessFieldShow();
                if (fuzzyfield != "")
                {
                    string[] fuzzyfields = fuzzyfield.Split(',');
                    foreach (string fieldnumberstr in fuzzyfields)
                    {
                        // For example, fuzzyfield "1,3" selects list items 0 and 2.
                        int index = Convert.ToInt32(fieldnumberstr) - 1;
                        lbxgroup.SelectedItems.Add(lbxgroup.Items[index]);
                    }

                       
                }
            }

        }
        /// <summary>
        /// 获得查询用的字段表列
        /// </summary>
        /// <returns></returns>
        string getnumberfield()
        {
            // An empty result tells callers to stop; the message has already been shown.
            if (lbxgroup.SelectedItems.Count == 0)
            {
                MessageBox.Show("至少选择一个字段");
                return "";
            }
            string  numberfield = "";
            if (databasetype == "sqlserver")
            {
                for (int i = 0; i < lbxgroup.SelectedItems.Count; i++)
                {
                    string seItem = lbxgroup.SelectedItems[i].ToString();
                    if (numberfield != "")
                    {
                        numberfield += ",";
                    }
                    numberfield += seItem;
                }
            }
            else if (databasetype == "access")
            {
                // Access mode returns 1-based positions (index 0 becomes "1"); btnFuzzy_Click
                // prefixes them with "F" to make column names.
                foreach (var index in lbxgroup.SelectedIndices)
                {
                    var idx = Convert.ToInt32(index);
                    if (numberfield != "")
                    {
                        numberfield += ",";
                    }
                    numberfield += (idx + 1).ToString();
                }
            }
         
            return numberfield;
        }
        /// <summary>
        /// sql导入数据库,带参数
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public int Execute(string sql,params object[] para)
        {
            if (databasetype=="sqlserver")
            {
                return Execute_sql(sql, para);
            }
            else
            {
                connection.Open();
                OleDbCommand cmd = connection.CreateCommand();
                cmd.CommandText = sql;
                // An odd-length para would read past the array's end at para[i + 1].
                for (int i = 0; i < para.Length; i += 2)
                {
                    // OleDb binds parameters by position, so the pairs must come in the order
                    // their placeholders appear in sql.
                    cmd.Parameters.AddWithValue((string)para[i], para[i + 1]);
                }
                var res = cmd.ExecuteNonQuery();
                connection.Close();
                return res;
            }
           
        }
        /// <summary>
        /// Same as the OleDb branch of Execute, but on sqlconn.
        /// </summary>
        public int Execute_sql(string sql, params object[] para)
        {


            sqlconn.Open();
            System.Data.SqlClient.SqlCommand cmd = sqlconn.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < para.Length; i += 2)
            {
                cmd.Parameters.AddWithValue((string)para[i], para[i + 1]);
            }
            var res = cmd.ExecuteNonQuery();
            sqlconn.Close();
            return res;
        }
        /// <summary>
        /// 含有该字段值的记录
        /// </summary>
        /// <param name="fieldindex"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool isrepeat(int fieldindex,string value)
        {
            string sql;
            string field = "F" + (fieldindex + 1).ToString();
            sql = " select id from  "+tablename+ "  where "+field+ " = @fieldvalue";
            int distinctid= GetCount(sql,"@fieldvalue",value);
            
            // GetCount returns -1 only when no row matched, so any match, whatever its id, counts
            // as a repeat.
            if (distinctid == -1)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// sql查询数据
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable queryTable(string sql,params object[] para)
        {
            if (databasetype == "sqlserver")
            {
                return queryTable_sql(sql,para);
            }
            else
            {
                DataTable dt = new DataTable();
                connection.Open();
                try
                {
                    OleDbCommand cmd = connection.CreateCommand();
                    cmd.CommandText = sql;
                    for (int i = 0; i < para.Length; i += 2)
                    {
                        cmd.Parameters.AddWithValue((string)para[i], para[i + 1]);
                    }
                    // The adapter is built from the raw text, but its SelectCommand is replaced by
                    // cmd so the added parameters take effect.
                    new OleDbDataAdapter(sql, connection) { SelectCommand = cmd }.Fill(dt);
                }
                finally
                {
                    connection.Close();
                }
                return dt;
            }
          
        }
		/// <summary>
		/// sql数据库查询数据
		/// </summary>
		/// <param name="sql"></param>
		/// <returns></returns>
		public DataTable queryTable_sql(string sql, params object[] para)
        {
            DataTable dt = new DataTable();
            sqlconn.Open();
            System.Data.SqlClient.SqlCommand cmd = sqlconn.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < para.Length; i += 2)
            {
                cmd.Parameters.AddWithValue((string)para[i], para[i + 1]);
            }
            try
            {
                new System.Data.SqlClient.SqlDataAdapter(sql, sqlconn) { SelectCommand = cmd }.Fill(dt);
            }
            catch ( Exception err)
            {
                MessageBox.Show(err.Message);
            }
            finally
            {
                sqlconn.Close();
            }
            return dt;
        }

        /// <summary>
        /// SQL Server twin of GetCount.
        /// </summary>
        public int GetCount_sql(string sql, params object[] para)
        {
            DataTable dt = new DataTable();
            sqlconn.Open();
            System.Data.SqlClient.SqlCommand cmd = sqlconn.CreateCommand();
            cmd.CommandText = sql;
			for (int i = 0; i < para.Length; i += 2)
            {
                cmd.Parameters.AddWithValue((string)para[i], para[i + 1]);
            }
            new System.Data.SqlClient.SqlDataAdapter(sql, sqlconn) { SelectCommand = cmd }.Fill(dt);
            sqlconn.Close();
            if (dt.Rows.Count > 0)
                return Convert.ToInt32(dt.Rows[0][0]);
            else
                return -1;
        }
        /// <summary>
        /// 查询返回数据统计数目
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="para"></param>
        /// <returns></returns>
        public int  GetCount(string sql,params object[] para)
        {
            if (databasetype == "sqlserver")
            {
                return GetCount_sql(sql, para);
            }
            DataTable dt = new DataTable();
            connection.Open();
            OleDbCommand cmd = connection.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < para.Length; i += 2)
            {
                cmd.Parameters.AddWithValue((string)para[i], para[i + 1]);
            }
            new OleDbDataAdapter(sql, connection) { SelectCommand = cmd }.Fill(dt);
            connection.Close();
            if(dt.Rows.Count>0)
             return Convert.ToInt32(dt.Rows[0][0]);
            else
                return -1;
        }
        /// <summary>
        /// 在access数据库
        /// fiexdmessagebox数据库
        /// 显示字段名称列表
        /// </summary>
        public void AccessFieldShow()
        {
            lbxgroup.Items.Clear();
            DataTable dataTable = GetTable1();
            // GetTable1 returns null after a failed load; an empty table also leaves the list
            // cleared.
            if (dataTable == null)
            {
                return;
            }
            if (dataTable.Rows.Count == 0)
            {
                return;
            }
            DataRow row = dataTable.Rows[0];
            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                string str1 = row[i].ToString();
                if (str1 != "")
                {
                    str1 = Convert.ToString(Convert.ToChar(65 + i)) + ":" + str1;
                    lbxgroup.Items.Add(str1);
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 从access数据库中取部分字段
        /// </summary>
        /// <returns></returns>
        public DataTable GetTable1()
        {
            DataTable dataTable = null;
            try
            {
                dataTable = new DataTable("savedata");
                FillTable(dataTable, "select * from " + tablename);
            }
            catch (Exception err)
            {
                dataTable = null;
                MessageBox.Show(err.Message);
            }
            return dataTable;
        }

        /// <summary>
        /// Fills dataTable and stores the adapter on it, so UpdateData can later write the table's
        /// changes back.
        /// </summary>
        public void FillTable(DataTable dataTable, string sql)
        {
            if (databasetype == "sqlserver")
            {
                FillTable_sql(dataTable, sql);
            }
            else
            {
                connection.Open(); 
                OleDbDataAdapter dataAdapter = new OleDbDataAdapter(sql, connection);
                dataAdapter.Fill(dataTable);
                // ExtendedProperties rejects a duplicate key, so the old adapter is removed first
                // when a table is filled again.
                dataTable.ExtendedProperties.Remove("DataAdapter");
                dataTable.ExtendedProperties.Add("DataAdapter", dataAdapter);
                // Creating the builder attaches it to the adapter, which lets Update generate
                // insert, update and delete commands from the select.
                OleDbCommandBuilder cmdBuilder = new OleDbCommandBuilder(dataAdapter);
                connection.Close();
            }
           
        }
        public void FillTable_sql(DataTable dataTable, string sql)
        {
            sqlconn.Open();
            System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter(sql, sqlconn);
            dataAdapter.Fill(dataTable);
            dataTable.ExtendedProperties.Remove("DataAdapter");
            dataTable.ExtendedProperties.Add("DataAdapter", dataAdapter);
            System.Data.SqlClient.SqlCommandBuilder cmdBuilder = new System.Data.SqlClient.SqlCommandBuilder(dataAdapter);
            sqlconn.Close();

        }

        /// <summary>
        /// Writes the changes through the adapter stored by FillTable. A table without one writes
        /// nothing, and both branches still return true.
        /// </summary>
        public bool UpdateData(DataTable dataTable)
        {
            if (databasetype == "sqlserver")
            {
                return UpdateData_sql(dataTable);
            }
            else
            {
                OleDbDataAdapter dataAdapter = (dataTable.ExtendedProperties["DataAdapter"] as OleDbDataAdapter);
                if (dataAdapter != null)
                {
                    dataAdapter.Update(dataTable);
                    // Marks rows unchanged, so a second call does not resend the same changes.
                    dataTable.AcceptChanges();
                }
                return true;
            }
          
        }
        public bool UpdateData_sql(DataTable dataTable)
        {
            System.Data.SqlClient.SqlDataAdapter dataAdapter = (dataTable.ExtendedProperties["DataAdapter"] as System.Data.SqlClient.SqlDataAdapter);
            if (dataAdapter != null)
            {
                dataAdapter.Update(dataTable);
                dataTable.AcceptChanges();
            }
            return true;
        }
        /// <summary>
        /// Saves the grid rows after the title row (the title row too when the old data is deleted
        /// first, as it is the table's first row) into F1..F[LastCellNum] of tablename. Rows whose
        /// repeatfield value (F n) is already stored are skipped.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // "F3" gives 3 and then index 2. A failed parse leaves 0, which becomes -1 and turns
            // the repeat check off.
            int repeatindex = -1;
            if (repeatfield.Length > 1)
            {
                int.TryParse(repeatfield.Substring(1), out repeatindex);
                repeatindex--;
            }
            // With titalRowid 2, only rows 3 and up are saved; after deleting the old data, start
            // is 2 so the title row is stored as well.
            int start = titalRowid + 1;
            if (cbxdeletedata.Checked)
            {
                Execute("delete from " + tablename);
                start = Math.Max(titalRowid, 0);
            }
            string fields = "", values = "";
            // LastCellNum 3 gives fields "F1,F2,F3" and values "@p1,@p2,@p3".
            for (int j = 0; j < LastCellNum; j++)
            {
                fields += (j > 0 ? "," : "") + "F" + (j + 1);
                values += (j > 0 ? "," : "") + "@p" + (j + 1);
            }
            string sql = "insert into " + tablename + "(" + fields + ") values(" + values + ")";
            int saved = 0;
            for (int i = start; i < maintable.Rows.Count; i++)
            {
                DataRow dr = maintable.Rows[i];
                object[] para = new object[LastCellNum * 2];
                bool empty = true;
                for (int j = 0; j < LastCellNum; j++)
                {
                    // Columns beyond maintable's width are sent as empty strings.
                    string v = j < maintable.Columns.Count ? dr[j].ToString() : "";
                    empty &= v == "";
                    para[j * 2] = "@p" + (j + 1);
                    para[j * 2 + 1] = v;
                }
                // All-empty rows are skipped, and so are rows whose repeat column value is already
                // stored; the title row is never checked for repeats.
                if (empty || (i != titalRowid && repeatindex >= 0 && repeatindex < LastCellNum && isrepeat(repeatindex, (string)para[repeatindex * 2 + 1])))
                {
                    continue;
                }
                // Sums the affected-row counts, and the total is shown afterwards.
                saved += Execute(sql, para);
            }
            MessageBox.Show(saved.ToString());
        }

        private void button1_Click(object sender, EventArgs e)
        {
          
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 查询保存数据到主表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnquery_Click(object sender, EventArgs e)
        {
            //先获得优先级
            string prior = txtprior.Text;
            if (prior == "")
            {
                prior = "unknown";
            }
            // A blank priority box becomes "unknown" before being placed in the select list.
            string sql = "select " + prior + ":" + fieldlist + " from " + tablename;
            DataTable  temptable = queryTable(sql);
            // This local shadows the columns field, so the 108 cap does not apply here.
            int columns = temptable.Columns.Count;
            // The copy below writes into this form's maintable, which by then must exist with at
            // least this many columns.
            main.initMaintable(columns);
           
            for(int row=0;row<temptable.Rows.Count;row++)
            {
                DataRow tableRow = temptable.Rows[row];
                DataRow mainRow = maintable.NewRow();
                for (int i=0;i< columns; i++)
                {
                    mainRow[i] = tableRow[i];
                }
                maintable.Rows.Add(mainRow);
            }
            fromdatabase = true;
            // Binds the filled table to the main grid, then closes this form.
            main.dataGridView1.DataSource = maintable;
            this.Close();

        }

        private void btnBycondition_Click(object sender, EventArgs e)
        {
        }

        private void txtvalue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the Enter key; it is forwarded to the btnBycondition_Click handler.
            if (e.KeyChar == 13)
            {
                btnBycondition_Click(null, null);
            }
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Searches every selected field for the keyword with OR'd LIKE clauses and appends the
        /// matches to maintable.
        /// </summary>
        private void btnFuzzy_Click(object sender, EventArgs e)
        {
            string value = txtkeyword.Text;
            if (value == "")
            {
                MessageBox.Show("关键字不能为空");
                return;
            }
            //查询字段框
            string numberfield = getnumberfield();
            if (numberfield == "")
            {
                return;
            }

            //比较是否发生更改
            if (fuzzyfield != numberfield)
            {
                fuzzyfield = numberfield;
                //写入配置文件            
                System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);                
                config.AppSettings.Settings["fuzzyfield"].Value = numberfield;
                config.Save();
            }
            string[] fieds = numberfield.Split(',');
            string  dbfield="";
            // Access columns are named F1, F2...; SQL Server uses the listed names unchanged.
            if (databasetype == "access")
            {
                 dbfield ="F";
            }
            string  sql = "select " + fieldlist + " from " + tablename + " where ";
            string _where = "";
            object[] likepara = new object[fieds.Length * 2];
            for (int i = 0; i < fieds.Length; i++)
            {
                if (_where != "")
                {
                    _where += " OR ";
                }
                // Access with "1,3" builds "F1 like @keyword0 OR F3 like @keyword1", each bound to
                // "%keyword%" so the keyword may occur anywhere in the value.
                _where += dbfield + fieds[i] + " like @keyword" + i;
                likepara[i * 2] = "@keyword" + i;
                likepara[i * 2 + 1] = "%" + value + "%";
            }
            sql = sql + _where;
             DataTable temptable = queryTable(sql, likepara);
            if (temptable.Rows.Count == 0)
            {
                MessageBox.Show("没有查到相关数据");
                return;
            }
            int columns = temptable.Columns.Count;
            // Only the first fuzzy query sizes and binds maintable; later ones keep its columns
            // and append rows.
            if (!initmaintable)
            {
                main.initMaintable(columns);
                initmaintable = true;
                main.dataGridView1.DataSource = maintable;
            }
            for (int row = 0; row < temptable.Rows.Count; row++)
            {
                DataRow tableRow = temptable.Rows[row];
                DataRow mainRow = maintable.NewRow();
                for (int i = 0; i < columns; i++)
                {
                    mainRow[i] = tableRow[i];
                }
                maintable.Rows.Add(mainRow);
            }
            // Selecting the keyword lets the next typing replace it for another search.
            txtkeyword.SelectAll();
            fromdatabase = true;
        }
        /// <summary>
        /// 返回sql语句
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBySQl_Click(object sender, EventArgs e)
        {
            if (txtsql.Text == "")
            {
                MessageBox.Show("sql语句不能为空");
                return;
            }
            string sql = txtsql.Text;
            // For "select * from t where F1=@a or F2=@b" this gives "@a,@b", and both parameters
            // get the keyword as their value.
            string parameter = getparalist();
            string[] paras =  parameter.Split(',');
            string keyword = txtkeyword.Text;
            DataTable temptable = null;
            if (parameter != "")
            {
                if (keyword == "")
                {
                    MessageBox.Show("关键字不能为空");
                    return;
                }
                int length = paras.Length * 2;
                object[] objpara = new object[length];
                int currentindex = 0;
                for (int i = 0; i < length; i += 2)
                {
                    objpara[i] = paras[currentindex++];
                    objpara[i + 1] = keyword;
                }
                temptable = queryTable(sql, objpara);
            }
            else
            {
                temptable = queryTable(sql);
            }
            if (temptable != null && temptable.Rows.Count>0)
            {
                // The SQL text is saved to config only after it returned rows and only when it
                // changed.
                if (sql != sqlstatement)
                {
                    sqlstatement = sql;
                    Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                    config.AppSettings.Settings["sqlstatement"].Value = sqlstatement;
                    config.Save();
                }
            }
            if (temptable.Rows.Count == 0)
            {
                MessageBox.Show("没有查到相关数据");
                return;
            }
            int columns = temptable.Columns.Count;
			// 加了一个存签名用的列，只能读45列数据，总共46列
			if (columns > 45)
			{
				columns = 45;
			}
			// Rows are appended to maintable as it stands; it is not re-initialized here.
			for (int row = 0; row < temptable.Rows.Count; row++)
            {
                DataRow tableRow = temptable.Rows[row];
                DataRow mainRow = maintable.NewRow();
                for (int i = 0; i < columns; i++)
                {
                    mainRow[i] = tableRow[i];
                }
                maintable.Rows.Add(mainRow);
            }
            
            fromdatabase = true;
            this.Close();
        }
        /// <summary>
        /// 从sql语句中获得参数列表
        /// </summary>
        /// <returns></returns>
        string getparalist()
        {
            string sql = txtsql.Text;
            int cindex = 0;
            string paralist = "";
            bool Result = false;
            while(!Result)
            {
                // Scanning resumes two characters past the last '@' found.
                int atindex = sql.IndexOf('@',cindex);
                cindex = atindex + 2;
                int len = 0;
                // The scan ends when no further '@' exists; an '@' at position 0 also ends it.
                if (atindex > 0)
                {
                    for (int i = atindex; i < sql.Length; i++)

                    {
                        if (sql[i] == ' ' || sql[i] == ')')
                        {
                            break;
                        }
                        len++;
                    }
                    if (paralist != "")
                    {
                        paralist += ",";
                    }
                    // For "... where F1 = @kw)", len stops at the ')' and "@kw" is added.
                    paralist += sql.Substring(atindex,len);
                }
                else
                {
                    Result = true;
                }

            }
            return paralist;
        }

        private void button1_Click_2(object sender, EventArgs e)
        {

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void txtkeyword_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the keyword box runs the fuzzy search.
            if (e.KeyChar == 13)
            {
                btnFuzzy_Click(null, null);
            }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtprior;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnquery;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cbxdeletedata;
        private System.Windows.Forms.ListBox lbxgroup;
        private System.Windows.Forms.Button btnFuzzy;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtkeyword;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtsql;
        private System.Windows.Forms.Button btnBySQl;

        /// <summary>
        /// Releases the designer's component container, then the base form.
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
        /// Builds the two group boxes. lbxgroup uses MultiSimple, so each click toggles an item,
        /// which lets several fuzzy fields be chosen. cbxdeletedata starts checked, so saving
        /// clears the table by default, and txtprior starts as "unknown".
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbxdeletedata = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtsql = new System.Windows.Forms.TextBox();
            this.btnBySQl = new System.Windows.Forms.Button();
            this.btnFuzzy = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.txtkeyword = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lbxgroup = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtprior = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnquery = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbxdeletedata);
            this.groupBox1.Controls.Add(this.btnSave);
            this.groupBox1.Location = new System.Drawing.Point(22, 11);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBox1.Size = new System.Drawing.Size(1127, 149);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // cbxdeletedata
            // 
            this.cbxdeletedata.AutoSize = true;
            this.cbxdeletedata.Checked = true;
            this.cbxdeletedata.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxdeletedata.Location = new System.Drawing.Point(122, 41);
            this.cbxdeletedata.Name = "cbxdeletedata";
            this.cbxdeletedata.Size = new System.Drawing.Size(96, 16);
            this.cbxdeletedata.TabIndex = 3;
            this.cbxdeletedata.Text = "";
            this.cbxdeletedata.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(111, 70);
            this.btnSave.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(223, 34);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.txtsql);
            this.groupBox2.Controls.Add(this.btnBySQl);
            this.groupBox2.Controls.Add(this.btnFuzzy);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.txtkeyword);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.lbxgroup);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.txtprior);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.btnquery);
            this.groupBox2.Location = new System.Drawing.Point(11, 194);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBox2.Size = new System.Drawing.Size(1138, 379);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "";
            this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(217, 241);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(875, 12);
            this.label8.TabIndex = 22;
            this.label8.Text = "";
            // 
            // txtsql
            // 
            this.txtsql.Location = new System.Drawing.Point(226, 260);
            this.txtsql.Name = "txtsql";
            this.txtsql.Size = new System.Drawing.Size(727, 21);
            this.txtsql.TabIndex = 21;
            // 
            // btnBySQl
            // 
            this.btnBySQl.Location = new System.Drawing.Point(480, 183);
            this.btnBySQl.Name = "btnBySQl";
            this.btnBySQl.Size = new System.Drawing.Size(173, 23);
            this.btnBySQl.TabIndex = 20;
            this.btnBySQl.Text = "";
            this.btnBySQl.UseVisualStyleBackColor = true;
            this.btnBySQl.Click += new System.EventHandler(this.btnBySQl_Click);
            // 
            // btnFuzzy
            // 
            this.btnFuzzy.Location = new System.Drawing.Point(227, 179);
            this.btnFuzzy.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnFuzzy.Name = "btnFuzzy";
            this.btnFuzzy.Size = new System.Drawing.Size(172, 27);
            this.btnFuzzy.TabIndex = 19;
            this.btnFuzzy.Text = "";
            this.btnFuzzy.UseVisualStyleBackColor = true;
            this.btnFuzzy.Click += new System.EventHandler(this.btnFuzzy_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(225, 111);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 18;
            this.label7.Text = "";
            // 
            // txtkeyword
            // 
            this.txtkeyword.Location = new System.Drawing.Point(227, 135);
            this.txtkeyword.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtkeyword.Name = "txtkeyword";
            this.txtkeyword.Size = new System.Drawing.Size(172, 21);
            this.txtkeyword.TabIndex = 17;
            this.txtkeyword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtkeyword_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(57, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(149, 12);
            this.label5.TabIndex = 16;
            this.label5.Text = "";
            // 
            // lbxgroup
            // 
            this.lbxgroup.Font = new System.Drawing.Font("", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbxgroup.FormattingEnabled = true;
            this.lbxgroup.ItemHeight = 14;
            this.lbxgroup.Location = new System.Drawing.Point(59, 83);
            this.lbxgroup.Name = "lbxgroup";
            this.lbxgroup.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lbxgroup.Size = new System.Drawing.Size(133, 172);
            this.lbxgroup.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(183, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 11;
            this.label2.Text = "";
            // 
            // txtprior
            // 
            this.txtprior.Location = new System.Drawing.Point(102, 29);
            this.txtprior.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtprior.Name = "txtprior";
            this.txtprior.Size = new System.Drawing.Size(76, 21);
            this.txtprior.TabIndex = 10;
            this.txtprior.Text = "unknown";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(57, 32);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 9;
            this.label6.Text = "";
            // 
            // btnquery
            // 
            this.btnquery.Location = new System.Drawing.Point(227, 23);
            this.btnquery.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnquery.Name = "btnquery";
            this.btnquery.Size = new System.Drawing.Size(172, 27);
            this.btnquery.TabIndex = 8;
            this.btnquery.Text = "";
            this.btnquery.UseVisualStyleBackColor = true;
            this.btnquery.Click += new System.EventHandler(this.btnquery_Click);
            // 
            // fmSaveDataQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1160, 584);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "fmSaveDataQuery";
            this.Text = "";
            this.Load += new System.EventHandler(this.fmSaveDataQuery_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
