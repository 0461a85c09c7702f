-- Schema of the bill database Setup\YF.dat (Access, Jet 4.0 SQL), under the names the code uses. Run each statement in turn; see README.
-- Bill types (Fmselectbill). The chooser returns billtypeno as the bill type; the list shows modulename, the title.
CREATE TABLE billtypedef (id COUNTER PRIMARY KEY, description TEXT(100), [note] TEXT(255), billtypeno TEXT(50), basebillTypeNo TEXT(50), dllname TEXT(100), datasetname TEXT(50), vieworder LONG DEFAULT 0, modulename TEXT(100));
CREATE TABLE syssetup (id COUNTER PRIMARY KEY, vcname TEXT(50), vc1 TEXT(50), vibsetup0 LONG DEFAULT 0);
CREATE TABLE [field] (id COUNTER PRIMARY KEY, billno TEXT(50), viewpart TEXT(10), description TEXT(100), [field] TEXT(50), fieldwidth LONG, needpick YESNO, defaultvalue TEXT(255), lookuptable TEXT(255), copyref TEXT(255));
CREATE TABLE formula (id COUNTER PRIMARY KEY, billtypeno TEXT(50), vieworder TEXT(10), headerformula MEMO, detailformula MEMO);
-- Bill entry (Fmdanju). The code addresses design_head and doclog as dbsystem.dbo.design_head/doclog, i.e. in a SQL Server database dbsystem; the rest is in the program's database.
-- The bill window reads its settings (z_w_bill), formulas (z_w_formuladef) and fields (z_w_billdefine) where the field editor Fmfielddefine writes them; only the unused setbillcode still names design_head.
CREATE TABLE design_head (id COUNTER PRIMARY KEY, d_code TEXT(50), d_kind TEXT(20), d_name TEXT(100), d_definition MEMO, d_extend MEMO, d_varialLen TEXT(10), d_varialNoLen TEXT(10), d_appendDate TEXT(10), d_oriention LONG DEFAULT 0, d_showmastergrid LONG DEFAULT 0, d_enlargeRate TEXT(10), d_in_out TEXT(10), d_afterPrint TEXT(10));
CREATE TABLE doclog (id COUNTER PRIMARY KEY, d_time_visit TEXT(20), d_visitor TEXT(100));
-- A bill: its header row in 单据主表 (key 数据编码; header field n is 栏位n, the nth column after the key), its detail rows in 单据附表 (联系用ID holds the key).
CREATE TABLE 单据主表 (数据编码 COUNTER PRIMARY KEY, 栏位1 TEXT(255), 栏位2 TEXT(255), 栏位3 TEXT(255), 栏位4 TEXT(255), 栏位5 TEXT(255), 栏位6 TEXT(255), 栏位7 TEXT(255), 栏位8 TEXT(255), 栏位9 TEXT(255), 栏位10 TEXT(255), 栏位11 TEXT(255), 栏位12 TEXT(255), 栏位13 TEXT(255), 栏位14 TEXT(255), 栏位15 TEXT(255), 栏位16 TEXT(255), 栏位17 TEXT(255), 栏位18 TEXT(255), 栏位19 TEXT(255), 栏位20 TEXT(255), 栏位21 TEXT(255), 栏位22 TEXT(255), 栏位23 TEXT(255), 栏位24 TEXT(255), 栏位25 TEXT(255), 栏位26 TEXT(255), 栏位27 TEXT(255), 栏位28 TEXT(255), 栏位29 TEXT(255), 栏位30 TEXT(255), 栏位31 TEXT(255), 栏位32 TEXT(255), 栏位33 TEXT(255), 栏位34 TEXT(255), 栏位35 TEXT(255), 栏位36 TEXT(255), 栏位37 TEXT(255), 栏位38 TEXT(255), 栏位39 TEXT(255), 栏位40 TEXT(255), 栏位41 TEXT(255), 栏位42 TEXT(255), 栏位43 TEXT(255), 栏位44 TEXT(255), 栏位45 TEXT(255), 栏位46 TEXT(255), 栏位47 TEXT(255), 栏位48 TEXT(255), 栏位49 TEXT(255), 栏位50 TEXT(255), 栏位51 TEXT(255), 栏位52 TEXT(255), 栏位53 TEXT(255), 栏位54 TEXT(255), 栏位55 TEXT(255), 栏位56 TEXT(255), 栏位57 TEXT(255), 栏位58 TEXT(255), 栏位59 TEXT(255), 栏位60 TEXT(255), 栏位61 TEXT(255), 栏位62 TEXT(255), 栏位63 TEXT(255), 栏位64 TEXT(255), 栏位65 TEXT(255), 栏位155 TEXT(255), 栏位474 TEXT(50), 单据类型 TEXT(50), 单据日期 TEXT(20), fbillcode TEXT(50), 作废 LONG DEFAULT 0, fin_out LONG);
CREATE TABLE 单据附表 (ID COUNTER PRIMARY KEY, A TEXT(255), B TEXT(255), C TEXT(255), D TEXT(255), E TEXT(255), F TEXT(255), G TEXT(255), H TEXT(255), I TEXT(255), J TEXT(255), K TEXT(255), L TEXT(255), M TEXT(255), N TEXT(255), O TEXT(255), P TEXT(255), Q TEXT(255), R TEXT(255), S TEXT(255), T TEXT(255), U TEXT(255), V TEXT(255), W TEXT(255), X TEXT(255), Y TEXT(255), Z TEXT(255), AA TEXT(255), AB TEXT(255), AC TEXT(255), AD TEXT(255), AE TEXT(255), AF TEXT(255), AG TEXT(255), AH TEXT(255), AI TEXT(255), AJ TEXT(255), AK TEXT(255), AL TEXT(255), AM TEXT(255), AN TEXT(255), AO TEXT(255), AP TEXT(255), AQ TEXT(255), AR TEXT(255), 联系用ID TEXT(50), 进出境 LONG, 单据类型 TEXT(50), 栏位474 TEXT(50), 列2 LONG);
CREATE TABLE z_w_billno (billtype TEXT(50) PRIMARY KEY, billindex LONG DEFAULT 0, billno LONG DEFAULT 0);
CREATE TABLE [system define] ([table] TEXT(100), [value] TEXT(100));
CREATE TABLE printsetupField9 (id COUNTER PRIMARY KEY, billtype TEXT(50), [table] LONG DEFAULT 0, keyworld TEXT(100), [field] TEXT(50));
-- Lookup lists: the option table (searchfield) and clients (客户); their column set-up is a view at the end.
CREATE TABLE searchfield (id COUNTER PRIMARY KEY, tablename TEXT(100), [label] TEXT(100));
CREATE TABLE 客户 (ID COUNTER PRIMARY KEY, 名称 TEXT(100), 编号 LONG, code TEXT(50), 客户名称 TEXT(100), 地址 TEXT(255), 联系人 TEXT(50), 删除标志 LONG DEFAULT 0, 序号 LONG DEFAULT 0);
CREATE TABLE 进销存错误 (id COUNTER PRIMARY KEY, 动态代码 LONG, 年月日 LONG, 时间Text TEXT(20), 序号 LONG, 栏位1 TEXT(255), 栏位2 TEXT(255), 栏位3 TEXT(255), 栏位4 TEXT(255), 栏位5 TEXT(255), 栏位6 TEXT(255), 栏位7 TEXT(255), 栏位8 TEXT(255), 栏位9 TEXT(255), 栏位10 TEXT(255), 栏位11 TEXT(255), 栏位12 TEXT(255), 栏位13 TEXT(255), 栏位14 TEXT(255), 栏位15 TEXT(255), 栏位16 TEXT(255), 栏位17 TEXT(255), 栏位18 TEXT(255), 栏位19 TEXT(255), 栏位20 TEXT(255), 栏位21 TEXT(255), 栏位22 TEXT(255), 栏位23 TEXT(255), 栏位24 TEXT(255), 栏位25 TEXT(255), 栏位26 TEXT(255), 栏位27 TEXT(255), 栏位28 TEXT(255), 栏位29 TEXT(255), 栏位30 TEXT(255), 栏位31 TEXT(255), 栏位32 TEXT(255), 栏位33 TEXT(255), 栏位34 TEXT(255), 栏位35 TEXT(255), 栏位36 TEXT(255), 栏位37 TEXT(255), 栏位38 TEXT(255), 栏位39 TEXT(255), 栏位40 TEXT(255), 栏位41 TEXT(255), 栏位42 TEXT(255), 栏位43 TEXT(255), 栏位44 TEXT(255), 栏位45 TEXT(255), 栏位46 TEXT(255), 栏位47 TEXT(255), 栏位48 TEXT(255), 栏位49 TEXT(255), 栏位50 TEXT(255), 栏位51 TEXT(255), 栏位52 TEXT(255), 栏位53 TEXT(255), 栏位54 TEXT(255), 栏位55 TEXT(255), 栏位56 TEXT(255), 栏位57 TEXT(255), 栏位58 TEXT(255), 栏位59 TEXT(255), 栏位60 TEXT(255), 栏位61 TEXT(255), 栏位62 TEXT(255), 栏位63 TEXT(255), 栏位64 TEXT(255), 栏位65 TEXT(255));
CREATE TABLE 错误解答 (id COUNTER PRIMARY KEY, 动态代码 LONG, 序号 LONG, 列名 TEXT(100), 宽度 LONG, 复计 YESNO);
CREATE TABLE jzconset (id COUNTER PRIMARY KEY, billtype TEXT(50), col TEXT(50), [number] LONG, [label] TEXT(100), def TEXT(255), lookuptable TEXT(255), lookupnames TEXT(255), noshow YESNO, width LONG, [readonly] YESNO);
CREATE TABLE master (id COUNTER PRIMARY KEY, billtype TEXT(50), date1 TEXT(20), submitted LONG DEFAULT 0, verified LONG DEFAULT 0, F1 TEXT(255), F2 TEXT(255), F3 TEXT(255), F4 TEXT(255), F5 TEXT(255), F6 TEXT(255), F7 TEXT(255), F8 TEXT(255), F9 TEXT(255), F10 TEXT(255), F11 TEXT(255), F12 TEXT(255), F13 TEXT(255), F14 TEXT(255), F15 TEXT(255), F16 TEXT(255), F17 TEXT(255), F18 TEXT(255), F19 TEXT(255), F20 TEXT(255), F21 TEXT(255), F22 TEXT(255), F23 TEXT(255), F24 TEXT(255), F25 TEXT(255), F26 TEXT(255), F27 TEXT(255), F28 TEXT(255), F29 TEXT(255), F30 TEXT(255), F31 TEXT(255), F32 TEXT(255), F33 TEXT(255), F34 TEXT(255), F35 TEXT(255), F36 TEXT(255), F37 TEXT(255), F38 TEXT(255), F39 TEXT(255), F40 TEXT(255), F41 TEXT(255), F42 TEXT(255), F43 TEXT(255), F44 TEXT(255), F45 TEXT(255), F46 TEXT(255), F47 TEXT(255), F48 TEXT(255), F49 TEXT(255), F50 TEXT(255), F51 TEXT(255), F52 TEXT(255), F53 TEXT(255), F54 TEXT(255), F55 TEXT(255), F56 TEXT(255), F57 TEXT(255), F58 TEXT(255), F59 TEXT(255), F60 TEXT(255), F61 TEXT(255), F62 TEXT(255), F63 TEXT(255), F64 TEXT(255), F65 TEXT(255));
-- Field definitions (Fmfielddefine: tablename mainfield and detailfields for the bill window and the query window, zhidanshezhi for the stock query, column for the lookup windows' columns), the configured bill table (billtablename), query (Fmlookup), login users.
-- Its columns 2-7 are a field's own settings, which the editor's insert and delete move by position; its grid binds columns 1-7 and 10-12 in turn, 4, 10 and 11 as check boxes (the stock and column editors show 1-3, 11 and 12).
CREATE TABLE z_w_billdefine (id COUNTER PRIMARY KEY, A TEXT(10), B TEXT(100), C LONG, 正常输入框是否列出全部行 YESNO, [default] TEXT(255), [rule] TEXT(255), 在正常输入框直接输入时的拷贝下拉菜单 TEXT(255), billtype TEXT(50), tablename TEXT(50), 只读 YESNO, D YESNO, d_type TEXT(10));
CREATE TABLE z_w_formuladef (id COUNTER PRIMARY KEY, billtype TEXT(50), tablename TEXT(50), formula MEMO, sumrelation MEMO, code MEMO);
CREATE TABLE z_w_bill (id COUNTER PRIMARY KEY, billtype TEXT(50), 单据号码 TEXT(50), DODGPARAMETERS_10 TEXT(20), title TEXT(100), perline TEXT(20), billno TEXT(20), appenddate TEXT(10), append_one_everyday TEXT(10), append_attach TEXT(10), showmastergrid TEXT(10), in_out TEXT(10), btypename1 TEXT(20), btypename2 TEXT(20), btypename3 TEXT(20), btypename4 TEXT(20), newbillafterprint TEXT(10), enlargerate TEXT(10));
CREATE TABLE setup01 (id COUNTER PRIMARY KEY, billtype TEXT(50), level1 TEXT(50), level2 TEXT(50), numberfield TEXT(255), fliter TEXT(255));
CREATE TABLE setup02 (id COUNTER PRIMARY KEY, setno LONG, billtype TEXT(50), setvalue LONG DEFAULT 0, plusdate LONG DEFAULT 0, numberformat TEXT(20), dateformat TEXT(20), isyeartag TEXT(10));
CREATE TABLE billteaching (rowid COUNTER PRIMARY KEY);
CREATE TABLE billteachingdetail (id COUNTER PRIMARY KEY, pid LONG);
CREATE TABLE z_w_user (username TEXT(50) PRIMARY KEY, [password] TEXT(50), power TEXT(20));
-- Seed rows: the bill-type counter, and bill type 1 (page template modal\1分.idt; Fmlookup reads it as view v1; 65 header fields, as the header field editor makes them: the bill window builds no page for fewer than 26).
INSERT INTO syssetup (vcname, vc1, vibsetup0) VALUES ('ArmsyS', '', 0);
INSERT INTO billtypedef (description, [note], billtypeno, basebillTypeNo, dllname, datasetname, vieworder, modulename) VALUES ('1', '', '1', '', '', 'DSPZ', 1, '示例单据');
INSERT INTO z_w_billno (billtype, billindex, billno) VALUES ('1', 0, 0);
INSERT INTO z_w_bill (billtype, title, btypename1, btypename2, appenddate, append_attach, in_out, enlargerate, newbillafterprint) VALUES ('1', '示例单据', '4', '4', '4', 'Y', '0', '1', 'N');
INSERT INTO z_w_formuladef (billtype, tablename, formula, sumrelation) VALUES ('1', 'mainfield', '', '');
INSERT INTO z_w_formuladef (billtype, tablename, formula, sumrelation) VALUES ('1', 'detailfields', 'D=B*C', 'D>C');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('A', '日期', 80, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('B', '单号', 80, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, D, billtype, tablename) VALUES ('C', '合计', 80, True, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('D', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('E', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('F', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('G', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('H', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('I', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('J', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('K', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('L', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('M', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('N', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('O', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('P', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('Q', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('R', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('S', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('T', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('U', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('V', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('W', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('X', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('Y', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('Z', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AA', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AB', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AC', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AD', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AE', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AF', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AG', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AH', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AI', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AJ', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AK', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AL', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AM', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AN', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AO', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AP', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AQ', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AR', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AS', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AT', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AU', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AV', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AW', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AX', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AY', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('AZ', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('BA', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('BB', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('BC', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('BD', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('BE', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('BF', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('BG', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('BH', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('BI', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('BJ', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('BK', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('BL', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('BM', '', 130, '1', 'mainfield');
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename, d_type) VALUES ('A', '品名', 120, '1', 'detailfields', 'C');
INSERT INTO z_w_billdefine (A, B, C, D, billtype, tablename, d_type) VALUES ('B', '数量', 80, True, '1', 'detailfields', 'NO');
INSERT INTO z_w_billdefine (A, B, C, D, billtype, tablename, d_type) VALUES ('C', '单价', 80, True, '1', 'detailfields', 'NO');
INSERT INTO z_w_billdefine (A, B, C, D, billtype, tablename, d_type) VALUES ('D', '金额', 100, True, '1', 'detailfields', 'NO');
-- The query window (Fmlookup) reads a type's bills as view v<type>, the stock query (Fmstock) as view [<type>]: views over
-- vbills and stockbills that Fmselectbill makes for each new type and that are made here for type 1.
CREATE VIEW vbills AS SELECT m.数据编码 AS rowid, m.数据编码 AS id, m.单据日期 AS billdate, m.单据类型 AS billtype, m.栏位1 AS b1, m.栏位2 AS b2, m.栏位3 AS b3, m.栏位4 AS b4, m.栏位5 AS b5, m.栏位6 AS b6, m.栏位7 AS b7, m.栏位8 AS b8, m.栏位9 AS b9, m.栏位10 AS b10, m.栏位11 AS b11, m.栏位12 AS b12, m.栏位13 AS b13, m.栏位14 AS b14, m.栏位15 AS b15, m.栏位16 AS b16, m.栏位17 AS b17, m.栏位18 AS b18, m.栏位19 AS b19, m.栏位20 AS b20, m.栏位21 AS b21, m.栏位22 AS b22, m.栏位23 AS b23, m.栏位24 AS b24, m.栏位25 AS b25, m.栏位26 AS b26, m.栏位27 AS b27, m.栏位28 AS b28, m.栏位29 AS b29, m.栏位30 AS b30, m.栏位31 AS b31, m.栏位32 AS b32, m.栏位33 AS b33, m.栏位34 AS b34, m.栏位35 AS b35, m.栏位36 AS b36, m.栏位37 AS b37, m.栏位38 AS b38, m.栏位39 AS b39, m.栏位40 AS b40, m.栏位41 AS b41, m.栏位42 AS b42, m.栏位43 AS b43, m.栏位44 AS b44, m.栏位45 AS b45, m.栏位46 AS b46, m.栏位47 AS b47, m.栏位48 AS b48, m.栏位49 AS b49, m.栏位50 AS b50, m.栏位51 AS b51, m.栏位52 AS b52, m.栏位53 AS b53, m.栏位54 AS b54, m.栏位55 AS b55, m.栏位56 AS b56, m.栏位57 AS b57, m.栏位58 AS b58, m.栏位59 AS b59, m.栏位60 AS b60, m.栏位61 AS b61, m.栏位62 AS b62, m.栏位63 AS b63, m.栏位64 AS b64, m.栏位65 AS b65, d.A AS colname1, d.B AS colname2, d.C AS colname3, d.D AS colname4, d.E AS colname5, d.F AS colname6, d.G AS colname7, d.H AS colname8, d.A, d.B, d.C, d.D, d.E, d.F, d.G, d.H, d.I, d.J, d.K, d.L, d.M, d.N, d.O, d.P, d.Q, d.R, d.S, d.T, d.U, d.V, d.W, d.X, d.Y, d.Z, d.AA, d.AB, d.AC, d.AD, d.AE, d.AF, d.AG, d.AH, d.AI, d.AJ, d.AK, d.AL, d.AM, d.AN, d.AO, d.AP, d.AQ, d.AR FROM 单据主表 AS m LEFT JOIN 单据附表 AS d ON CStr(m.数据编码) = d.联系用ID;
CREATE VIEW v1 AS SELECT * FROM vbills WHERE billtype = '1';
INSERT INTO setup02 (setno, billtype, setvalue, plusdate) VALUES (1, '1', 0, 0);
-- The stock query (Fmstock) of bill type 1 reads the table named by the type: its detail rows with the bill date (riqi) and the name column A (mingcheng).
INSERT INTO z_w_billdefine (A, B, C, billtype, tablename) VALUES ('A', '品名', 80, '1', 'zhidanshezhi');
INSERT INTO z_w_billdefine (A, B, C, D, billtype, tablename) VALUES ('B', '数量', 80, True, '1', 'zhidanshezhi');
CREATE VIEW stockbills AS SELECT CDate(m.单据日期) AS riqi, Format(CDate(m.单据日期), 'yyyy-mm-dd') AS A业务日期, Format(CDate(m.单据日期), 'yyyy.mm.dd') AS billdate, m.单据类型 AS billtype, d.A AS mingcheng, '' AS guige, '' AS beizhu, m.栏位1, m.栏位2, m.栏位3, m.栏位4, m.栏位5, m.栏位6, m.栏位7, m.栏位8, m.栏位9, m.栏位10, m.栏位11, m.栏位12, m.栏位13, m.栏位14, m.栏位15, m.栏位16, m.栏位17, m.栏位18, m.栏位19, m.栏位20, m.栏位21, m.栏位22, m.栏位23, m.栏位24, m.栏位25, m.栏位26, m.栏位27, m.栏位28, m.栏位29, m.栏位30, m.栏位31, m.栏位32, m.栏位33, m.栏位34, m.栏位35, m.栏位36, m.栏位37, m.栏位38, m.栏位39, m.栏位40, m.栏位41, m.栏位42, m.栏位43, m.栏位44, m.栏位45, m.栏位46, m.栏位47, m.栏位48, m.栏位49, m.栏位50, m.栏位51, m.栏位52, m.栏位53, m.栏位54, m.栏位55, m.栏位56, m.栏位57, m.栏位58, m.栏位59, m.栏位60, m.栏位61, m.栏位62, m.栏位63, m.栏位64, m.栏位65, d.* FROM 单据主表 AS m INNER JOIN 单据附表 AS d ON CStr(m.数据编码) = d.联系用ID;
CREATE VIEW [1] AS SELECT * FROM stockbills WHERE billtype = '1';
-- The bill window's lookup of another type's bills (a header rule "<title> <type> <days>") lists and copies the header fields 栏位n of view <type>, from A业务日期 and billdate on, which stockbills carries as the dates the code compares.
-- The client picker (Fmclient) and the detail search (FmSearch) read their columns' titles, widths and flags here, from the rows their column editor writes (billtype column, tablename the lookup table; D, the flag it shows, hides).
CREATE VIEW 客户厂商选择定义 AS SELECT tablename AS 资料名称, id AS 序号, B AS 列名, C AS 宽度, 只读, D AS 隐藏 FROM z_w_billdefine WHERE billtype = 'column';
CREATE VIEW bz_detail_view AS SELECT tablename, id AS [position], B AS aliasname, C AS gridwidth, 只读 AS isreadonly, D AS ishidden FROM z_w_billdefine WHERE billtype = 'column';
