/*
 * Wraps one configured database, either an Access file reached through OleDb or SQL Server reached
 * through SqlClient, and builds the DataGridView column layouts for the tables it reads. The
 * constructor reads the connection string, key field, bill table, field list and database type
 * from the application settings and creates the single connection object that matches the type.
 * Every query, fill and execute method checks databasetype and hands off to its SqlClient twin
 * when the type is "sqlserver". Each call opens the connection, does its work and closes it in a
 * finally block, so no connection stays open between calls. Fill methods store their adapter in
 * the table's ExtendedProperties under "DataAdapter", where UpdateData later finds it to write
 * edits back, and most Get*Table readers also attach a bound column layout under "Cols".
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Configuration;
using System.Data.SqlClient;

namespace LORNETIA
{
    /// <summary>
    /// Callers should check databaseok after construction. When the settings are incomplete,
    /// setConnection returns early, databaseok stays false and neither connection object is
    /// created. Apart from queryByKey, no method checks databaseok before using the connection.
    /// </summary>
    public class Database
    {
        /// <summary>
        /// Holds the executable's configuration as opened in setConnection. Nothing outside
        /// setConnection reads it.
        /// </summary>
        private System.Configuration.Configuration config;

        private string datasource;
        /// <summary>
        /// Created only when databasetype is "access". In every other case it stays null, so the
        /// OleDb branches below can run only under that type.
        /// </summary>
        private OleDbConnection connection;
        /// <summary>
        /// Created only when databasetype is exactly "sqlserver". Under "access" it stays null.
        /// </summary>
        private SqlConnection sqlconn;//加载SQLSERVER数据库连接
        /// <summary>
        /// Set true at the end of setConnection for any databasetype value, including values that
        /// match neither branch.
        /// </summary>
        public bool databaseok;//数据库是否正常
        /// <summary>
        /// Column name placed directly into the where clauses of queryByKey and Updateprintdate.
        /// The default given in the constructor is replaced by the "repeatfield" setting.
        /// </summary>
        public string repeatfield;//主表单据的主键字段

        /// <summary>
        /// Filled from the "billtablename" setting. It is the table that queryByKey reads from and
        /// Updateprintdate writes to.
        /// </summary>
        private string tablename;
        private string connectionstring;
        /// <summary>
        /// Inserted verbatim between "select" and "from" in queryByKey, so it must be valid SQL
        /// column-list text such as "*" or "a,b".
        /// </summary>
        public string fieldlist;
        /// <summary>
        /// Compared with == as an exact, case-sensitive string. Any value other than "sqlserver"
        /// sends queries down the OleDb path.
        /// </summary>
        public string databasetype;//数据库类型定义：sqlserver,access

        /// <summary>
        /// 构造连接选项
        /// </summary>
        public Database()
        {
            // These defaults last only until setConnection on the next line replaces every one of
            // them with a configuration value.
            this.datasource = "";
            this.repeatfield = "单据号码";
            this.tablename = "";
            this.connectionstring = "";
            this.fieldlist = "*";
            this.databasetype = "access";
            // Every appSettings key read here must exist. A missing key makes the settings indexer
            // return null, and reading .Value on it throws out of the constructor.
            setConnection();
        }

        /// <summary>
        /// 读取构造数据源
        /// </summary>
        public void setConnection()
        {
            // Opens the running executable's own .config file, so the values come from the
            // application's configuration file and not from any user-level file.
            config = System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            this.connectionstring = config.AppSettings.Settings["connectionstring"].Value;
            this.repeatfield = config.AppSettings.Settings["repeatfield"].Value;
            this.tablename = config.AppSettings.Settings["billtablename"].Value;
            this.fieldlist = config.AppSettings.Settings["fieldlist"].Value;
            this.databasetype = config.AppSettings.Settings["databasetype"].Value;
            // Only the connection string and the table name are checked here. An empty repeatfield
            // is caught later by queryByKey.
            if (connectionstring == "" || tablename == "")
            {
                // The message is shown, databaseok stays false and no connection object is created
                // for this instance.
                MessageBox.Show("单据模板数据库参数不正确，请检查系统配置！");
                this.databaseok = false;
                return;
            }
            if( this.databasetype=="access" )
            {
                // Treats "\YF.dat" as a placeholder for a file under the program folder, and every
                // occurrence is replaced. For example, "Provider=P;\YF.dat" becomes
                // "Provider=P;Data Source=<startup path>\Setup\YF.dat".
                if (connectionstring.Contains("\\YF.dat"))
                {
                    string databasepath = "Data Source=" + System.Windows.Forms.Application.StartupPath + "\\Setup\\YF.dat";
                    connectionstring = connectionstring.Replace("\\YF.dat", databasepath);
                }
                // For access, only the OleDb connection is created.
                connection = new System.Data.OleDb.OleDbConnection(this.connectionstring);
            }
            else if( this.databasetype=="sqlserver" )
            {
                // Only the connection object is created here. No Open call happens until a query
                // runs.
                sqlconn = new SqlConnection(connectionstring);
            }
            // Marks the instance usable. queryByKey refuses to run until this flag is true.
            databaseok = true;
        }

        /// <summary>
        /// 断开
        /// </summary>
        public void Disconnect()
        {
            // Under "sqlserver" only sqlconn is closed. Under any other type only connection is
            // closed, and that object must exist at this point.
            if (this.databasetype == "sqlserver") { sqlconn.Close(); return; }
            connection.Close();
        }

        /// <summary>
        /// SQL查询数据表
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public System.Data.DataTable queryByKey(string key)
        {
            // Stops before building SQL when the configuration failed or no key column is set. The
            // caller receives null in that case and must handle it.
            if (!this.databaseok || this.repeatfield=="")
            {
                MessageBox.Show("配置库连接有误或者未定义主表数据标识字段！");
                return null;
            }
            string repfield=this.repeatfield;
            // With fieldlist "*", tablename "Bills" and repeatfield "No", this produces "select *
            // from Bills where No=@key". The key value itself goes in as a parameter rather than
            // as text.
            string sql = "select " + this.fieldlist + " from " + this.tablename + " where " + repfield + "=@key";
            // A null key becomes "", so AddWithValue always receives a string. The name "@key" and
            // the value form one name/value pair, matching the pairing that queryTable expects.
            return queryTable(sql, "@key", key ?? "");
        }

        /// <summary>
        /// 修改指定主表的打印时间
        /// </summary>
        /// <param name="key"></param>
        public void Updateprintdate(string key)
        {
            // Runs only for Access. Under "sqlserver" the call does nothing.
            if (this.databasetype == "access")
            {
                string repfield = this.repeatfield;
                // The stamp is local time formatted as a four-digit year, month and day separated
                // by dots, followed by a 24-hour time. It is embedded as a quoted literal, while
                // the key is passed as a parameter.
                string sql = "update " + this.tablename + " set DODGPARAMETERS_10 ='" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss") + "' where " + repfield + "=@key";
                // Execute returns the number of rows affected, or -1 after showing an error. This
                // method discards that return value.
                Execute(sql, "@key", key ?? "");
            }
        }

        /// <summary>
        /// 查询SQL并返回数据集
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="para"></param>
        /// <returns></returns>
        public DataTable queryTable(string sql, params object[] para) //第一项参数： sql ,第二个比较参数 para 
        {
            // Under SQL Server the whole call is forwarded, including the parameter pairs.
            if (this.databasetype == "sqlserver")
            {
                return queryTable_sql(sql, para);
            }
            DataTable dt = new DataTable();

            // Unlike FillTable and Execute, this does not close an already open connection first,
            // so it expects connection to be closed when called. The finally block closes it on
            // every path.
            connection.Open();
            try
            {
                System.Data.OleDb.OleDbCommand cmd = connection.CreateCommand();
                cmd.CommandText = sql;
                // para is read as flat name/value pairs. For example, ("@a", 1, "@b", "x") adds
                // two parameters. An odd count makes para[i + 1] throw, and a name that is not a
                // string fails the cast.
                for (int i = 0; i < para.Length; i += 2) cmd.Parameters.AddWithValue((string)para[i], para[i + 1]);
                // The adapter's SelectCommand is replaced on the next line with cmd, so that the
                // parameters added above are applied to the query.
                OleDbDataAdapter adpter = new OleDbDataAdapter(sql, connection);
                adpter.SelectCommand = cmd;
                // There is no catch here, so query errors propagate to the caller after the
                // finally block closes the connection.
                adpter.Fill(dt);
            }
            finally { connection.Close(); }

            return dt;
        }

        /// <summary>
        /// 查询SQLSERVER数据库
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="para"></param>
        /// <returns></returns>
        public DataTable queryTable_sql(string sql, params object[] para) //第一项参数： sql ,第二个比较参数 para 
        {
            // Mirrors the OleDb path of queryTable for SQL Server: it takes the same flat
            // name/value pairs and lets errors propagate.
            DataTable dt = new DataTable();

            // Opens without first checking the connection state, so sqlconn must be closed on
            // entry. The finally block closes it again.
            sqlconn.Open();
            try
            {
                System.Data.SqlClient.SqlCommand cmd = sqlconn.CreateCommand();
                cmd.CommandText = sql;
                // Each even index names a parameter and the next index supplies its value.
                // SqlClient matches the parameters by name against the @ markers in the SQL.
                for (int i = 0; i < para.Length; i += 2) cmd.Parameters.AddWithValue((string)para[i], para[i + 1]);
                SqlDataAdapter adpter = new SqlDataAdapter(sql, sqlconn);
                adpter.SelectCommand = cmd;
                // The adapter uses cmd, not the command built from the bare sql string, so the
                // parameters are applied.
                adpter.Fill(dt);
            }
            finally { sqlconn.Close(); }
            return dt;
        }

        /// <summary>
        /// 获取列表窗口的列定义
        /// </summary>
        /// <returns></returns>
        public DataGridViewColumn[] GetTablelistCols()
        {
            // These two columns do not pass through BindCols, so the source table must really
            // contain fields named "tablename" and "label". The first column is read-only.
            return new DataGridViewColumn[]{
                    NewTextBoxColumn("配置表",               "tablename", true, 80),                    
                    NewTextBoxColumn("数据表",               "label", false, 130),      
                };
        }

        /// <summary>
        /// 读取无列定义的表字段
        /// </summary>
        /// <returns></returns>
        public DataTable GetTableNoColumns(string sql)
        {
            // FillTable catches query errors itself and shows them, which leaves this table empty.
            // A null return therefore comes mainly from a failed Open, because Open runs outside
            // FillTable's try.
            DataTable table = new DataTable("");
            try
            {
                // No "Cols" layout is attached, so a grid showing this table falls back to its own
                // generated columns.
                this.FillTable(table, sql);
            }
            catch (Exception ex)
            {
                return null;
            }
            return table;
        }

        /// <summary>
        /// 获取用户配置表的表格设计数据集
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetUserTable(string sql)
        {
            // The table is created fresh, so the Add below cannot collide with an existing "Cols"
            // entry.
            DataTable table = new DataTable("");
            try
            {
                // The column layout is attached under the key "Cols" so that the grid can use it.
                this.FillTable(table, sql);
                // If the fill failed quietly and the table has no columns, BindCols returns an
                // empty array. Any exception thrown here makes the method return null.
                table.ExtendedProperties.Add("Cols", BindCols(GetUserTableCols(), table));//表格样式列
            }
            catch (Exception ex)
            {
                return null;
            }

            return table;
        }

        /// <summary>
        /// 用户配置表的表格设计样式
        /// </summary>
        /// <returns></returns>
        private DataGridViewColumn[] GetUserTableCols()
        {
            // Lists fifteen layout columns, F through F14, whose headers equal their names.
            // BindCols therefore replaces each header with the name of the real table column. F2
            // is a drop-down column; all the others are text boxes.
            return new DataGridViewColumn[]{
                    NewTextBoxColumn("F", "F", false, 60),
                    NewTextBoxColumn("F1", "F1", false, 100),
                    NewComboBoxColumn_user("F2", "F2", false, 120),
                    NewTextBoxColumn("F3", "F3", false, 120),
                    NewTextBoxColumn("F4", "F4", false, 60),
                    NewTextBoxColumn("F5", "F5", false, 80),
                    NewTextBoxColumn("F6", "F6", false, 80),
                    NewTextBoxColumn("F7", "F7", false, 80),
                    NewTextBoxColumn("F8", "F8", false, 80),
                    NewTextBoxColumn("F9", "F9", false, 80),
                    NewTextBoxColumn("F10", "F10", false, 80),
                    NewTextBoxColumn("F11", "F11", false, 80),
                    NewTextBoxColumn("F12", "F12", false, 80),
                    NewTextBoxColumn("F13", "F13", false, 80),
                    NewTextBoxColumn("F14", "F14", false, 80),
                };
        }

        /// <summary>
        /// 读取指定的单据类型配置表
        /// </summary>
        /// <returns></returns>
        public DataGridViewColumn[] GetBilltypeCols() {
            // Holds one read-only column bound directly to the "modulename" field, with no
            // BindCols step.
            return new DataGridViewColumn[]{
                    NewTextBoxColumn("模块名称",            "modulename", true, 180)
                };
        }


        /// <summary>
        /// 用户配置表的模板列表
        /// </summary>
        /// <param name="headerText"></param>
        /// <param name="dataPropertyName"></param>
        /// <param name="readOnly"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        private DataGridViewComboBoxColumn NewComboBoxColumn_user(string headerText, string dataPropertyName,bool readOnly = false, int width = 80)
        {
            // A bound cell value that is not one of these two file names causes the grid to raise
            // its DataError event. Values for this column should stay within the listed names.
            return new DataGridViewComboBoxColumn
            {
                Name = dataPropertyName,
                HeaderText = headerText,
                DataPropertyName = dataPropertyName,
                ReadOnly = readOnly,
                Width = width,
                Items = 
               {  
                  "sample.fr3",  
                  "sample.fr4"  
               }, 
                DropDownWidth = width,
                MaxDropDownItems =3,
                FlatStyle = FlatStyle.Flat
            };
        }


        /// <summary>
        /// The layouts name their columns F, F1, F2...: Fk is bound to the table's column k+1, the
        /// k-th one after the key column 0. Layout columns past the table's last column are left out.
        /// </summary>
        private DataGridViewColumn[] BindCols(DataGridViewColumn[] cols, DataTable table)
        {
            System.Collections.Generic.List<DataGridViewColumn> bound = new System.Collections.Generic.List<DataGridViewColumn>();
            foreach (DataGridViewColumn c in cols)
            {
                // "F" maps to table column 1 and "Fn" maps to column n+1, so "F3" gives 4. Any
                // other name makes Convert.ToInt32 throw, which means only F-style layout columns
                // can pass through this method.
                int k = c.DataPropertyName == "F" ? 1 : Convert.ToInt32(c.DataPropertyName.Substring(1)) + 1;
                // For example, a table with 5 columns keeps layout columns F to F3 (k values 1 to
                // 4) and drops F4 and higher.
                if (k >= table.Columns.Count) continue;
                // A header written by hand is kept. For example, "序号" from GetMaindesignTableCols
                // stays, while a placeholder header such as "F1" becomes the real column name.
                if (c.HeaderText == c.DataPropertyName) c.HeaderText = table.Columns[k].ColumnName;
                // Name and DataPropertyName are both reset, so the grid binds to the actual field.
                // The column objects passed in are changed in place; every caller builds a fresh
                // set.
                c.Name = c.DataPropertyName = table.Columns[k].ColumnName;
                bound.Add(c);
            }
            // Layout columns keep their listed order. Table columns that no layout column points
            // to, such as column 3 when F2 is missing, get no entry.
            return bound.ToArray();
        }

        /// <summary>
        /// 文本框列
        /// </summary>
        /// <param name="headerText"></param>
        /// <param name="dataPropertyName"></param>
        /// <param name="readOnly"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        public DataGridViewTextBoxColumn NewTextBoxColumn(string headerText, string dataPropertyName,bool readOnly = false, int width = 80)
        {
            // Name is set equal to the field name, so callers can look columns up by field. Every
            // column built here is a text box with editing controlled by readOnly.
            return new DataGridViewTextBoxColumn
            {
                Name = dataPropertyName,
                HeaderText = headerText,
                DataPropertyName = dataPropertyName,
                ReadOnly = readOnly,
                Width = width,
            };
        }

        /// <summary>
        /// 复选框列
        /// </summary>
        /// <param name="headerText"></param>
        /// <param name="dataPropertyName"></param>
        /// <param name="readOnly"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        private DataGridViewCheckBoxColumn NewCheckBoxColumn(string headerText, string dataPropertyName,bool readOnly = false, int width = 80)
        {
            // The check box column is meant for boolean fields and is built with the same naming
            // and width rules as NewTextBoxColumn.
            return new DataGridViewCheckBoxColumn
            {
                Name = dataPropertyName,
                HeaderText = headerText,
                DataPropertyName = dataPropertyName,
                ReadOnly = readOnly,
                Width = width
            };
        }

        /// <summary>
        /// 主设计表列样式
        /// </summary>
        /// <returns></returns>
        private DataGridViewColumn[] GetMaindesignTableCols()
        {
            // F2 is left out, so after BindCols the table's fourth column (index 3) has no layout
            // column. F3 and F5 are shown as check boxes.
            return new DataGridViewColumn[]{
                    NewTextBoxColumn("序号",      "F", true, 60),     
                    NewTextBoxColumn("数据表名",        "F1", false, 80),                       
                    NewCheckBoxColumn("外联表",         "F3", false, 80),     
                    NewTextBoxColumn("主从关系",    "F4", false, 80),
                    NewCheckBoxColumn("显示字段列表","F5", false, 110),
                };
        }

        /// <summary>
        /// Builds a drop-down column whose choices come from a small in-memory table of sort modes.
        /// </summary>
        private DataGridViewComboBoxColumn NewComboBoxColumn_default(string headerText, string dataPropertyName, bool readOnly = false, int width = 80)
        {
            DataGridViewComboBoxColumn newComboBoxColumn = new DataGridViewComboBoxColumn();
            newComboBoxColumn.Name = dataPropertyName;
            newComboBoxColumn.HeaderText = headerText;
            newComboBoxColumn.DataPropertyName = dataPropertyName;
            newComboBoxColumn.ReadOnly = false;
            newComboBoxColumn.Width = width;
            newComboBoxColumn.DropDownWidth = width;
            newComboBoxColumn.FlatStyle = FlatStyle.Flat;
            // The lookup table has an Id column and a Type column, but only Type is used for both
            // display and value.
            DataTable typeTable =new DataTable();
            typeTable.Columns.Add("Id", typeof(int));
            typeTable.Columns.Add("Type");
            typeTable.Rows.Add(1, "无");
            typeTable.Rows.Add(2, "升序");
            typeTable.Rows.Add(3, "降序");
            newComboBoxColumn.DataSource = typeTable;
            newComboBoxColumn.DisplayMember = "Type";
            // With ValueMember set to "Type", the cell stores the text of the choice itself, so
            // the bound field must hold one of the three listed strings.
            newComboBoxColumn.ValueMember = "Type";
            return newComboBoxColumn;
        }

        /// <summary>
        /// 字段设计表列样式
        /// </summary>
        /// <returns></returns>
        private DataGridViewColumn[] GetFielddesignTableCols()
        {
            // F7 and F8 are skipped, so table columns 8 and 9 have no layout column. F3, F9 and
            // F10 are shown as check boxes.
            return new DataGridViewColumn[]{
                    NewTextBoxColumn("序号",      "F", true, 60),     
                    NewTextBoxColumn("数据表名",        "F1", false, 80),  
                    NewTextBoxColumn("字段(英文)"    ,       "F2", false,78),                       
                    NewCheckBoxColumn("外联表",         "F3", false, 78),     
                    NewTextBoxColumn("主从关系"     ,       "F4", false,100),                     
                    NewTextBoxColumn("汇总方式",      "F5", false, 78),                    
                    NewTextBoxColumn("字段宽度",      "F6", false, 80),
                    NewCheckBoxColumn("内置求和列","F9", false, 78),      
                    NewCheckBoxColumn("打印时自动合并行", "F10", false, 110),  
                    NewTextBoxColumn("打印时格式化",      "F11", false, 80),
                };
        }
        /// <summary>
        /// 主表样式
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public DataGridViewColumn[] GetMainTableColsVar(int count, string prefix = "F")
        {
            // For example, count 3 with prefix "F" gives columns bound to F1, F2 and F3 with
            // headers A, B and C. A count of 0 returns an empty array.
            DataGridViewColumn[] coss = new DataGridViewColumn[count];
            // Column headers follow spreadsheet lettering and are bound to prefix1..prefixcount. For
            // example, i=1 gives A, i=26 gives Z, i=27 gives AA and i=53 gives BA.
            for (int i = 1; i <= count; i++)
            {
                string filename = "";
                if (i <= 26)
                {
                    // Adding 64 maps 1 to 26 onto the character codes of A to Z, so 1 gives 'A'
                    // (code 65).
                    filename = Convert.ToString(System.Convert.ToChar(i + 64));
                }
                else
                {                    
                    int val=i;
                    // For i=52, 52/26 gives 2 with remainder 0. The zero case below borrows one,
                    // giving first letter 1 and second letter 26, which produces "AZ" rather than
                    // an invalid letter.
                    int count1 = val / 26;
                    int count2 = val % 26;
                    if (count2 == 0)
                    {
                        count1--;
                        count2 = 26;
                    }
                    filename = System.Convert.ToChar(count1 + 64).ToString() + System.Convert.ToChar(count2 + 64).ToString();
                }
                // Every generated column is an editable text box 80 wide, bound to the prefix plus
                // the numeric index.
                coss[i - 1] = NewTextBoxColumn(filename, prefix+i.ToString(), false, 80);
            }
            return coss;
        }

        /// <summary>
        /// 返回主表
        /// </summary>
        /// <returns></returns>
        private DataGridViewColumn[] GetMainTableCols()
        {
            // These columns do not pass through BindCols, so each one binds to the literal field
            // name given. Header "F" shows 单据号码, "F1" shows notes, and from "F2" on each header
            // "Fn" shows field F(n-1). The blank-headed columns that follow cover F67 to F78.
            return new DataGridViewColumn[]{
                    NewTextBoxColumn("F", "单据号码", false, 80),
                    NewTextBoxColumn("F1", "notes", false, 120),
                    NewTextBoxColumn("F2", "F1", false, 80),
                    NewTextBoxColumn("F3", "F2", false, 80),
                    NewTextBoxColumn("F4", "F3", false, 80),
                    NewTextBoxColumn("F5", "F4", false, 120),
                    NewTextBoxColumn("F6", "F5", false, 80),
                    NewTextBoxColumn("F7", "F6", false, 80),
                    NewTextBoxColumn("F8", "F7", false, 80),
                    NewTextBoxColumn("F9", "F8", false, 80),
                    NewTextBoxColumn("F10", "F9", false, 80),
                    NewTextBoxColumn("F11", "F10", false, 80),
                    NewTextBoxColumn("F12", "F11", false, 80),
                    NewTextBoxColumn("F13", "F12", false, 80),
                    NewTextBoxColumn("F14", "F13", false, 80),
                    NewTextBoxColumn("F15", "F14", false, 80),
                    NewTextBoxColumn("F16", "F15", false, 80),
                    NewTextBoxColumn("F17", "F16", false, 80),
                    NewTextBoxColumn("F18", "F17", false, 80),
                    NewTextBoxColumn("F19", "F18", false, 80),
                    NewTextBoxColumn("F20", "F19", false, 80),
                    NewTextBoxColumn("F21", "F20", false, 80),
                    NewTextBoxColumn("F22", "F21", false, 80),
                    NewTextBoxColumn("F23", "F22", false, 80),
                    NewTextBoxColumn("F24", "F23", false, 80),
                    NewTextBoxColumn("F25", "F24", false, 80),
                    NewTextBoxColumn("F26", "F25", false, 80),
                    NewTextBoxColumn("F27", "F26", false, 80),
                    NewTextBoxColumn("F28", "F27", false, 80),
                    NewTextBoxColumn("F29", "F28", false, 80),
                    NewTextBoxColumn("F30", "F29", false, 80),
                    NewTextBoxColumn("F31", "F30", false, 80),
                    NewTextBoxColumn("F32", "F31", false, 80),
                    NewTextBoxColumn("F33", "F32", false, 80),
                    NewTextBoxColumn("F34", "F33", false, 80),
                    NewTextBoxColumn("F35", "F34", false, 80),
                    NewTextBoxColumn("F36", "F35", false, 80),
                    NewTextBoxColumn("F37", "F36", false, 80),
                    NewTextBoxColumn("F38", "F37", false, 80),
                    NewTextBoxColumn("F39", "F38", false, 80),
                    NewTextBoxColumn("F40", "F39", false, 80),
                    NewTextBoxColumn("F41", "F40", false, 80),
                    NewTextBoxColumn("F42", "F41", false, 80),
                    NewTextBoxColumn("F43", "F42", false, 80),
                    NewTextBoxColumn("F44", "F43", false, 80),
                    NewTextBoxColumn("F45", "F44", false, 80),
                    NewTextBoxColumn("F46", "F45", false, 80),
                    NewTextBoxColumn("F47", "F46", false, 80),
                    NewTextBoxColumn("F48", "F47", false, 80),
                    NewTextBoxColumn("F49", "F48", false, 80),
                    NewTextBoxColumn("F50", "F49", false, 80),
                    NewTextBoxColumn("F51", "F50", false, 80),
                    NewTextBoxColumn("F52", "F51", false, 80),
                    NewTextBoxColumn("F53", "F52", false, 80),
                    NewTextBoxColumn("F54", "F53", false, 80),
                    NewTextBoxColumn("F55", "F54", false, 80),
                    NewTextBoxColumn("F56", "F55", false, 80),
                    NewTextBoxColumn("F57", "F56", false, 80),
                    NewTextBoxColumn("F58", "F57", false, 80),
                    NewTextBoxColumn("F59", "F58", false, 80),
                    NewTextBoxColumn("F60", "F59", false, 80),
                    NewTextBoxColumn("F61", "F60", false, 80),
                    NewTextBoxColumn("F62", "F61", false, 80),
                    NewTextBoxColumn("F63", "F62", false, 80),
                    NewTextBoxColumn("F64", "F63", false, 80),
                    NewTextBoxColumn("F65", "F64", false, 80),
                    NewTextBoxColumn("F66", "F65", false, 80),
                    NewTextBoxColumn("F67", "F66", false, 80),
                    NewTextBoxColumn("", "F67", false, 80),
                    NewTextBoxColumn("", "F68", false, 80),
                    NewTextBoxColumn("", "F69", false, 80),
                    NewTextBoxColumn("", "F70", false, 80),
                    NewTextBoxColumn("", "F71", false, 80),
                    NewTextBoxColumn("", "F72", false, 80),
                    NewTextBoxColumn("", "F73", false, 80),
                    NewTextBoxColumn("", "F74", false, 80),
                    NewTextBoxColumn("", "F75", false, 80),
                    NewTextBoxColumn("", "F76", false, 80),
                    NewTextBoxColumn("", "F77", false, 80),
                    NewTextBoxColumn("", "F78", false, 80),
                    NewTextBoxColumn("", "F5", false, 80),
                };
        }

        /// <summary>
        /// 读取明细表的定义
        /// </summary>
        /// <returns></returns>
        private DataGridViewColumn[] GetDetailTableCols()
        {
            // Lists forty-four layout columns, F through F43. After BindCols they cover up to
            // table columns 1 to 44, counting from the column after the key.
            return new DataGridViewColumn[]{
                    NewTextBoxColumn("F", "F", false, 60),
                    NewTextBoxColumn("F1", "F1", false, 100),
                    NewTextBoxColumn("F2", "F2", false, 120),
                    NewTextBoxColumn("F3", "F3", false, 120),
                    NewTextBoxColumn("F4", "F4", false, 60),
                    NewTextBoxColumn("F5", "F5", false, 80),
                    NewTextBoxColumn("F6", "F6", false, 80),
                    NewTextBoxColumn("F7", "F7", false, 80),
                    NewTextBoxColumn("F8", "F8", false, 80),
                    NewTextBoxColumn("F9", "F9", false, 80),
                    NewTextBoxColumn("F10", "F10", false, 80),
                    NewTextBoxColumn("F11", "F11", false, 80),
                    NewTextBoxColumn("F12", "F12", false, 80),
                    NewTextBoxColumn("F13", "F13", false, 80),
                    NewTextBoxColumn("F14", "F14", false, 80),
                    NewTextBoxColumn("F15", "F15", false, 80),
                    NewTextBoxColumn("F16", "F16", false, 80),
                    NewTextBoxColumn("F17", "F17", false, 80),
                    NewTextBoxColumn("F18", "F18", false, 80),
                    NewTextBoxColumn("F19", "F19", false, 80),
                    NewTextBoxColumn("F20", "F20", false, 80),
                    NewTextBoxColumn("F21", "F21", false, 80),
                    NewTextBoxColumn("F22", "F22", false, 80),
                    NewTextBoxColumn("F23", "F23", false, 80),
                    NewTextBoxColumn("F24", "F24", false, 80),
                    NewTextBoxColumn("F25", "F25", false, 80),
                    NewTextBoxColumn("F26", "F26", false, 80),
                    NewTextBoxColumn("F27", "F27", false, 80),
                    NewTextBoxColumn("F28", "F28", false, 80),
                    NewTextBoxColumn("F29", "F29", false, 80),
                    NewTextBoxColumn("F30", "F30", false, 80),
                    NewTextBoxColumn("F31", "F31", false, 80),
                    NewTextBoxColumn("F32", "F32", false, 80),
                    NewTextBoxColumn("F33", "F33", false, 80),
                    NewTextBoxColumn("F34", "F34", false, 80),
                    NewTextBoxColumn("F35", "F35", false, 80),
                    NewTextBoxColumn("F36", "F36", false, 80),
                    NewTextBoxColumn("F37", "F37", false, 80),
                    NewTextBoxColumn("F38", "F38", false, 80),
                    NewTextBoxColumn("F39", "F39", false, 80),
                    NewTextBoxColumn("F40", "F40", false, 80),
                    NewTextBoxColumn("F41", "F41", false, 80),
                    NewTextBoxColumn("F42", "F42", false, 80),
                    NewTextBoxColumn("F43", "F43", false, 80),
                };
        }

        /// <summary>
        /// 返回客户定义
        /// </summary>
        /// <returns></returns>
        private DataGridViewColumn[] GetClientTableCols()
        {
            // Lists twenty-six layout columns, F through F25, all of them text boxes whose headers
            // are renamed by BindCols.
            return new DataGridViewColumn[]{
                    NewTextBoxColumn("F", "F", false, 60),
                    NewTextBoxColumn("F1", "F1", false, 100),
                    NewTextBoxColumn("F2", "F2", false, 120),
                    NewTextBoxColumn("F3", "F3", false, 120),
                    NewTextBoxColumn("F4", "F4", false, 60),
                    NewTextBoxColumn("F5", "F5", false, 80),
                    NewTextBoxColumn("F6", "F6", false, 80),
                    NewTextBoxColumn("F7", "F7", false, 80),
                    NewTextBoxColumn("F8", "F8", false, 80),
                    NewTextBoxColumn("F9", "F9", false, 80),
                    NewTextBoxColumn("F10", "F10", false, 80),
                    NewTextBoxColumn("F11", "F11", false, 80),
                    NewTextBoxColumn("F12", "F12", false, 80),
                    NewTextBoxColumn("F13", "F13", false, 80),
                    NewTextBoxColumn("F14", "F14", false, 80),
                    NewTextBoxColumn("F15", "F15", false, 80),
                    NewTextBoxColumn("F16", "F16", false, 80),
                    NewTextBoxColumn("F17", "F17", false, 80),
                    NewTextBoxColumn("F18", "F18", false, 80),
                    NewTextBoxColumn("F19", "F19", false, 80),
                    NewTextBoxColumn("F20", "F20", false, 80),
                    NewTextBoxColumn("F21", "F21", false, 80),
                    NewTextBoxColumn("F22", "F22", false, 80),
                    NewTextBoxColumn("F23", "F23", false, 80),
                    NewTextBoxColumn("F24", "F24", false, 80),
                    NewTextBoxColumn("F25", "F25", false, 80),
                };
        }
        /// <summary>
        /// 读取产品的列定义
        /// </summary>
        /// <returns></returns>
        private DataGridViewColumn[] GetProductTableCols()
        {
            // Lists fifteen text-box layout columns, F through F14, covering at most table columns
            // 1 to 15.
            return new DataGridViewColumn[]{
                    NewTextBoxColumn("F", "F", false, 60),
                    NewTextBoxColumn("F1", "F1", false, 100),
                    NewTextBoxColumn("F2", "F2", false, 120),
                    NewTextBoxColumn("F3", "F3", false, 120),
                    NewTextBoxColumn("F4", "F4", false, 60),
                    NewTextBoxColumn("F5", "F5", false, 80),
                    NewTextBoxColumn("F6", "F6", false, 80),
                    NewTextBoxColumn("F7", "F7", false, 80),
                    NewTextBoxColumn("F8", "F8", false, 80),
                    NewTextBoxColumn("F9", "F9", false, 80),
                    NewTextBoxColumn("F10", "F10", false, 80),
                    NewTextBoxColumn("F11", "F11", false, 80),
                    NewTextBoxColumn("F12", "F12", false, 80),
                    NewTextBoxColumn("F13", "F13", false, 80),
                    NewTextBoxColumn("F14", "F14", false, 80),
                };
        }

        /// <summary>
        /// 读取客户表
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetClientTable(string sql)
        {
            // Follows the same pattern as GetUserTable, but with the client layout.
            DataTable table = new DataTable("");
            try
            {
                this.FillTable(table, sql);
                // Binding happens after the fill, because BindCols reads the real column names
                // from the filled table.
                table.ExtendedProperties.Add("Cols", BindCols(GetClientTableCols(), table));//表格样式列
            }
            catch (Exception ex)
            {
                return null;
            }

            return table;
        }

        /// <summary>
        /// Reads a table named "Product" and attaches the fifteen-column product layout under
        /// "Cols". It returns null when the fill or the binding throws.
        /// </summary>
        public DataTable GetProductTable(string sql)
        {
            DataTable table = new DataTable("Product");
            try
            {
                this.FillTable(table, sql);
                table.ExtendedProperties.Add("Cols", BindCols(GetProductTableCols(), table));//表格样式列
            }
            catch (Exception ex)
            {
                return null;
            }

            return table;
        }

        /// <summary>
        /// 读取表格(直接创建)
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetTable(string sql)
        {
            // This is the plain reader: it fills the table with no layout attached and returns
            // null only when an exception escapes FillTable.
            DataTable table = new DataTable("");
            try
            {                
                this.FillTable(table, sql);
            }
            catch (Exception ex)
            {
                return null;
            }

            return table;
        }

        /// <summary>
        /// 查询指定SQL的值
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public string queryFieldValue(string sql)
        {
            // Returns the first column of the first row as text. An empty result gives "", and a
            // DBNull value also gives "".
            string v = "";
            // No parameter pairs are passed, so the SQL must contain no parameter markers. Errors
            // from queryTable propagate, because queryTable has no catch.
            System.Data.DataTable dt = this.queryTable(sql);
            if (dt != null && dt.Rows.Count > 0) v = dt.Rows[0][0].ToString();
            return v;
        }

        /// <summary>
        /// 读取公式定义表
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetFormuladefTable(string sql)
        {
            // The table is named "FormulaDef" and no column layout is attached.
            DataTable table = new DataTable("FormulaDef");
            try
            {
                this.FillTable(table, sql);
            }
            catch (Exception ex)
            {
                return null;
            }
            return table;
        }

        /// <summary>
        /// 读取字段定义表
        /// </summary>
        /// <returns></returns>
        public DataTable GetFielddesignTable(string sql)
        {
            // The table is named "FieldDesignList" and gets the field-design layout, in which F3,
            // F9 and F10 are check boxes.
            DataTable table = new DataTable("FieldDesignList");
            try
            {
                this.FillTable(table, sql);
                table.ExtendedProperties.Add("Cols", BindCols(GetFielddesignTableCols(), table));//表格样式列
            }
            catch (Exception ex)
            {
                return null;
            }

            return table;
        }

        /// <summary>
        /// 读取数据表定义表
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetMaindesignTable(string sql)
        {
            // The table is named "MainDesignList" and gets the main-design layout, which omits F2.
            DataTable table = new DataTable("MainDesignList");
            try
            {
                this.FillTable(table, sql);
                table.ExtendedProperties.Add("Cols", BindCols(GetMaindesignTableCols(), table));//表格样式列
            }
            catch (Exception ex)
            {
                return null;
            }

            return table;
        }

        /// <summary>
        /// 读取模板数据结构
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetMainTable(string sql)
        {
            // Uses the same table name as GetMaindesignTable, but attaches no "Cols" layout.
            DataTable table = new DataTable("MainDesignList");
            try
            {
                this.FillTable(table, sql);
            }
            catch (Exception ex)
            {
                return null;
            }

            return table;
        }

        /// <summary>
        /// 读取并填充明细表格数据
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetDetailTable(string sql)
        {
            // The table is named "DetailTable" and is bound to the forty-four-column detail
            // layout.
            DataTable table = new DataTable("DetailTable");
            try
            {
                this.FillTable(table, sql);
                table.ExtendedProperties.Add("Cols", BindCols(GetDetailTableCols(), table));//表格样式列
            }
            catch (Exception ex)
            {
                // Null is returned only when the fill or the binding throws. The finally block
                // below still runs before the return.
                return null;
            }
            finally
            {
                // This closes the connection after the fill, which FillTable has already done.
                if (this.databasetype == "sqlserver") sqlconn.Close(); else connection.Close();
            }

            return table;
        }

        /// <summary>
        /// 按SQL填充数据表
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="sql"></param>
        /// <param name="tablename"></param>
        public void FillTable(DataTable dataTable,string sql,string tablename="")
        {
            // tablename is not used on either path. Under SQL Server the fill is forwarded with
            // its SQL unchanged.
            if (this.databasetype == "sqlserver")
            {
                FillTable_sql(dataTable, sql);
                return;
            }
            // Closing first makes the Open below safe even when an earlier caller left the
            // connection open.
            if (connection.State == ConnectionState.Open) { connection.Close(); }

            // Open runs outside the try block, so a connection failure propagates to the caller
            // instead of being shown as a message.
            this.connection.Open();
            try
            {
                //初始化cmd
                OleDbCommand command = this.connection.CreateCommand();
                //初始化apdter
                OleDbDataAdapter dataAdapter = new OleDbDataAdapter(sql, connection);
                // Replaces the select command built by the adapter constructor with an equivalent
                // command of its own, whose timeout is then set.
                dataAdapter.SelectCommand = new OleDbCommand(sql, connection);
                // A CommandTimeout of 0 means the command waits without any time limit.
                dataAdapter.SelectCommand.CommandTimeout = 0;
                // When this is true, a row that fails during a later Update gets its RowError set
                // instead of an exception being thrown, and the update continues with the next
                // row.
                dataAdapter.ContinueUpdateOnError = true;                
                // FillSchema copies column types and the source primary key into the table. The
                // command builder needs a key to generate update and delete commands.
                dataAdapter.FillSchema(dataTable, SchemaType.Source);//创建表格样式
                dataAdapter.Fill(dataTable);//填充数据
                // The old entry is removed first, because a table filled again would otherwise
                // throw on a duplicate "DataAdapter" key when the next line adds it.
                dataTable.ExtendedProperties.Remove("DataAdapter");
                dataTable.ExtendedProperties.Add("DataAdapter", dataAdapter);

                // The builder attaches itself to the adapter and produces its insert, update and
                // delete commands when UpdateData runs. It needs no other reference to stay in
                // use.
                OleDbCommandBuilder oleCom = new OleDbCommandBuilder(dataAdapter);//cmd重建                
                // Column names such as [default] and [table] are Jet keywords: the generated commands bracket every name.
                oleCom.QuotePrefix = "[";
                oleCom.QuoteSuffix = "]";
                return;
            }
            catch (Exception ex)
            {
                // The query error is shown and swallowed. The caller receives a table that is
                // empty or only partly filled, with no exception.
                MessageBox.Show(ex.Message);
                return;
            }
            finally
            {
                this.connection.Close();
            }
        }

        /// <summary>
        /// FillTable on the SQLSERVER connection
        /// </summary>
        public void FillTable_sql(DataTable dataTable, string sql)
        {
            // Closing first avoids an exception when sqlconn was left open. Open itself runs
            // outside the try block.
            if (sqlconn.State == ConnectionState.Open) { sqlconn.Close(); }
            sqlconn.Open();
            try
            {
                SqlDataAdapter dataAdapter = new SqlDataAdapter(sql, sqlconn);
                // Uses the same settings as the OleDb fill: no command timeout, and update errors
                // are recorded per row instead of being thrown.
                dataAdapter.SelectCommand.CommandTimeout = 0;
                dataAdapter.ContinueUpdateOnError = true;
                dataAdapter.FillSchema(dataTable, SchemaType.Source);
                dataAdapter.Fill(dataTable);
                dataTable.ExtendedProperties.Remove("DataAdapter");
                // Stores the adapter under "DataAdapter" so that UpdateData can write edits back
                // to SQL Server.
                dataTable.ExtendedProperties.Add("DataAdapter", dataAdapter);
                // The builder generates insert, update and delete commands for UpdateData using
                // SqlClient's default quoting.
                SqlCommandBuilder sqlCom = new SqlCommandBuilder(dataAdapter);
            }
            catch (Exception ex)
            {
                // The error is shown and swallowed, so the caller sees a table that is empty or
                // only partly filled.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                sqlconn.Close();
            }
        }

        /// <summary>
        /// 把表格数据集的修改更新到数据库中
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public bool UpdateData(DataTable dataTable)
        {
            // Reads the adapter that FillTable or FillTable_sql stored. The DbDataAdapter base
            // type lets one code path serve both providers.
            System.Data.Common.DbDataAdapter dataAdapter = dataTable.ExtendedProperties["DataAdapter"] as System.Data.Common.DbDataAdapter;
            // A table that was never filled through FillTable has no adapter. In that case nothing
            // is written, and the method still returns true.
            if (dataAdapter != null)
            {
                try
                {
                    // Runs the generated insert, update and delete commands for each changed row.
                    // When the connection is closed, the adapter opens and closes it on its own.
                    dataAdapter.Update(dataTable);
                    // After this call every row is marked unchanged, so a second UpdateData call
                    // writes nothing.
                    dataTable.AcceptChanges();
                    return true;
                }
                catch
                {
                    // Returns false only when Update throws, for example on a connection failure.
                    // No message is shown here.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 执行查询
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="para"></param>
        /// <returns></returns>
        public int Execute(string sql, params object[] para)
        {
            // Under SQL Server the command and its parameter pairs are forwarded unchanged.
            if (this.databasetype == "sqlserver")
            {
                return Execute_sql(sql, para);
            }
            // Closing first prevents Open from throwing when a previous call left the connection
            // open.
            if (connection.State == ConnectionState.Open) { connection.Close(); }

            connection.Open();
            int v = 0;
            try
            {
                System.Data.OleDb.OleDbCommand cmd = connection.CreateCommand();
                cmd.CommandText = sql;
                // Takes parameters as name/value pairs, exactly as queryTable does.
                for (int i = 0; i < para.Length; i += 2) cmd.Parameters.AddWithValue((string)para[i], para[i + 1]);
                // Returns the number of rows affected. For statements that affect no rows,
                // ExecuteNonQuery reports its own value, such as 0 or -1.
                v = cmd.ExecuteNonQuery(); return v;
            }
            catch (Exception ex)
            {
                // -1 marks a failure that has already been shown to the user. Callers cannot tell
                // it apart from a -1 returned by ExecuteNonQuery itself.
                v = -1;//出错
                MessageBox.Show(ex.Message);
                return v;
            }
            finally { connection.Close(); }            
        }

        /// <summary>
        /// Execute on the SQLSERVER connection
        /// </summary>
        public int Execute_sql(string sql, params object[] para)
        {
            // Closing first makes Open safe. Open runs outside the try block, so a connection
            // failure propagates to the caller.
            if (sqlconn.State == ConnectionState.Open) { sqlconn.Close(); }
            sqlconn.Open();
            try
            {
                SqlCommand cmd = sqlconn.CreateCommand();
                cmd.CommandText = sql;
                // The parameters are matched by name against the @ markers in the SQL text.
                for (int i = 0; i < para.Length; i += 2) cmd.Parameters.AddWithValue((string)para[i], para[i + 1]);
                return cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // -1 marks an error that has already been shown in a message box. The finally
                // block closes sqlconn on this path and on the success path.
                return -1;
            }
            finally { sqlconn.Close(); }
        }
    }

}
