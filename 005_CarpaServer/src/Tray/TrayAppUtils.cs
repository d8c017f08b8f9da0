/*
 * Static helpers for database administration: building SQL Server connection strings, checking a
 * login, listing and checking account databases, locating backup and data files, and reading or
 * creating the login-mode setting in master. Most queries go through CreateDbHelper with
 * CurrentConnectionString. That string is the master connection string from AppUtils, with its
 * fourth segment replaced by Initial Catalog=master. Session state comes from CurrentSession,
 * which prefers the ASP.NET session of the current request and falls back to a process-wide static
 * gateway. DataBases and ExistAccount depend on the stored procedure that CreateProduce installs
 * from an embedded SQL script. GetLoginMode reads the table and column that AddLoginModeColumn
 * creates. Caller-supplied names enter SQL text after quote doubling in SqlText or bracket
 * doubling in SqlName.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Windows.Forms;
using Galbenia.Web.Script;
using System.Data.Odbc;
using System.IO;
using System.Resources;
using System.Reflection;
using CarpaServer;

namespace CarpaServer.Tray
{
    using System.Text;
    using System.Web;

    [NeedLogin]
    public class TrayAppUtils
    {
        /// <summary>
        /// 获取当前操作的版本：如果是V3版则返回V3；如果为A8则返回A8
        /// </summary>
        public static string CruVersion
        {
            // Returns the product name from AppUtils; ZTInfo and DataBases use it to pick the
            // account table, for example V3 gives V3ZTInfo.
            get
            {
                return AppUtils.productName;
            }
        }

        public static string VersionList
        {
            get
            {
                // Fixed list of the three product names that ZTInfo recognises.
                return "V3,A8,QP";
            }
        }

        /// <summary>
        /// 获取本地服务器
        /// </summary>
        /// <returns></returns>
        public static IHashObjectList getLocalServer()
        {
            // Asks the network for visible SQL Server instances and hands the resulting table to
            // DisplayData, whose result is returned as is.
            SqlDataSourceEnumerator rdNetServer = SqlDataSourceEnumerator.Instance;
            DataTable table = rdNetServer.GetDataSources();

            return DisplayData(table);
        }

        private static IHashObjectList DisplayData(DataTable table)
        {
            return null;
        }

        /// <summary>
        /// Fallback gateway used only when there is no current HTTP context; it is static, so every
        /// thread in the process shares it.
        /// </summary>
        private static ISessionGateway currentSession = null;
        public static ISessionGateway CurrentSession
        {
            set
            {
                currentSession = value;
            }
            get
            {
                // An active request always wins: each call returns a new SessionGateway over that
                // request's session, even if a static gateway was set.
                HttpContext ctx = HttpContext.Current;
                if (ctx != null)
                {
                    return new SessionGateway(ctx.Session);
                }
                else if (currentSession != null)
                {
                    return currentSession;
                }
                else
                {
                    // Reached outside a request when no gateway has been set, or after
                    // CloseConnection cleared it.
                    throw new InvalidOperationException("找不到会话");
                }
            }
        }


        public static string ConnectionString(string sLocalServer)
        {
            // Windows authentication against master; for example server . gives Data
            // Source=.;Initial Catalog=master;Integrated Security=True.
            return "Data Source=" + sLocalServer + ";" + "Initial Catalog=master;" + "Integrated Security=True";
        }
       
        public static string ConnectionString(string sLocalServer, string sUserName, string sPwd)
        {
            // SQL Server login against master, used by OpenConnection when a user name is given.
            return "Data Source=" + sLocalServer + ";User ID=" + sUserName + ";Password=" + sPwd + ";Initial Catalog=master;" + "Persist Security Info=True";
        }

        public static bool CloseConnection()
        {
            // Only clears the static fallback; inside a request, CurrentSession still returns the
            // request session.
            CurrentSession = null;
            return true;
        }

        /// <summary>
        /// Process-wide flag written through IsManager; on its own it does not make IsManager true.
        /// </summary>
        private static bool _ismanager = false;

        public static bool isManagerUser()
        {
            return IsManager;
        }

        public static bool IsManager
        {
            // True only when the static flag is set and the request session holds a loginF5mark
            // that converts to true; a missing key counts as false. It reads HttpContext.Current
            // directly, so it needs an active request.
            get
            {
                //F5添加：检测是否为F5模式下
                return _ismanager && Convert.ToBoolean(HttpContext.Current.Session["loginF5mark"] ?? false);
            }
            set
            {
                _ismanager = value;
            }
        }

        /// <returns>连接成功返回true 否则返回false</returns>
        public static bool OpenConnection(IHashObject Pdata)
        {
            string constr = "";

            // An empty parameter set is rejected before any connection is tried.
            if (Pdata.Count <= 0)
                return false;

            // A missing or empty sUserName selects Windows authentication; otherwise sUserName and
            // sPwd are used. In both cases LocalServer defaults to empty.
            if (Pdata.GetValue<string>("sUserName", "") == "")
                constr = ConnectionString(Pdata.GetValue<string>("LocalServer", ""));
            else
                constr = ConnectionString(Pdata.GetValue<string>("LocalServer", ""), Pdata.GetValue<string>("sUserName", ""), Pdata.GetValue<string>("sPwd", ""));

            //保存当前用户的连接串

            try
            {

                using (DbHelper dbHelper = CreateDbHelper(constr))
                {
                    // Cheap query that proves the server accepts the login; the connection string
                    // is stored in the session only after it succeeds.
                    dbHelper.ExecuteScalerSQL("select count(0) from sysdatabases");
                    CurrentSession["Connection"] = constr;
                    return true;
                }
            }
            catch (SqlException e)
            {

                // Rethrown as a plain Exception carrying only the message, so callers cannot catch
                // SqlException from here; other exception types pass through unchanged.
                throw new Exception(e.Message);
            }
        }
        
        public static string CurrentConnectionString
        {
            get
            {
                return DecryptConnetion();
            }
        }

        /// <summary>
        /// Rebuilds the master connection string from AppUtils, replacing its fourth
        /// semicolon-separated part with Initial Catalog=master and adding a semicolon after every
        /// part. For example, A;B;C;Initial Catalog=acc;E becomes A;B;C;Initial Catalog=master;E; .
        /// Whatever sits at index 3 is replaced, and with four parts or fewer the result is an
        /// empty string.
        /// </summary>
        public static string DecryptConnetion()
        {

            string strCon = "";


            string[] strCuts = null;

            string mastercon = AppUtils.LoadMasterConnectionString();

            strCuts = mastercon.Split(';');
            if (strCuts.Length > 4)
            {
                for (int i = 0; i < strCuts.Length; i++)
                {
                    if (i == 3)
                        strCon = strCon + "Initial Catalog=master;";
                    else
                        strCon = strCon + strCuts[i] + ";";
                }
            }
            return strCon;
        }

        /// <summary>
        /// Same rebuild as DecryptConnetion, except the fourth part becomes Initial Catalog=msdb.
        /// </summary>
        public static string DecryptConnetionMsdb()
        {

            string strCon = "";

            string[] strCuts = null;
            string mastercon = AppUtils.LoadMasterConnectionString();
            strCuts = mastercon.Split(';');
            if (strCuts.Length > 4)
            {
                for (int i = 0; i < strCuts.Length; i++)
                {
                    if (i == 3)
                        strCon = strCon + "Initial Catalog=msdb;";
                    else
                        strCon = strCon + strCuts[i] + ";";
                }
            }
            return strCon;
        }
        public static DbHelper CreateDbHelper(string ConnectionString)
        {
            // Most methods here get their helper from this factory; LocalDataName uses
            // AppUtils.CreateDbHelper instead.
            return new DbHelper(ConnectionString, true);
        }

        private static string SqlText(string value)
        {
            // Doubles single quotes for use inside a '...' literal, e.g. O'Neil becomes O''Neil;
            // null is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        private static string SqlName(string value)
        {
            // Doubles closing brackets for use inside a [...] name, e.g. a]b becomes a]]b; null is
            // returned unchanged.
            return value == null ? null : value.Replace("]", "]]");
        }

        /// <summary>
        /// 获取当前账套的Database名称 
        /// </summary>
        /// <returns></returns>
        public static string LocalDataName()
        {
            try
            {
                // Reports the database of a connection built from AppUtils.MasterConnectionString,
                // not from CurrentConnectionString.
                using (DbHelper helper = AppUtils.CreateDbHelper(AppUtils.MasterConnectionString))
                {
                    return helper.Connection.Database;
                }
            }
            catch
            {
                // Any failure is replaced by a message asking the user to log in again.
                throw new Exception("当前连接失效，请重新登陆进行操作！");
            }
        }
        /// <summary>
        /// 获取备份的Pos专业
        /// </summary>
        /// <param name="backPath"></param>
        /// <returns></returns>
        public static int RestorePosition(string backPath)
        {
            int _postion = 1;
            using (DbHelper dbHelper = CreateDbHelper(CurrentConnectionString))
            {
                // Finds the newest media set whose device path equals backPath in msdb's backup
                // history and takes the highest backup position in it; isnull yields 1 when
                // nothing matches. The path must match the stored physical_device_name text
                // exactly.
                string sql = string.Format("select isnull(max(position),1) as position from msdb.dbo.backupset where media_set_id = (select max(media_set_id) from msdb.dbo.backupmediafamily where physical_device_name='{0}')", SqlText(backPath));
                try
                {
                    // Converted through Int16, so a position above 32767 would throw.
                    _postion = Convert.ToInt16(dbHelper.ExecuteScalerSQL(sql));
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
            return _postion;
        }
        /// <summary>
        /// 创建存储过程,便于执行
        /// </summary>
        public static void CreateProduce()
        {
            using (DbHelper dbHelper = CreateDbHelper(CurrentConnectionString))
            {
                // Existence check in the database of CurrentConnectionString, so the embedded
                // script runs only while the procedure is absent.
                string sql = "select * from dbo.sysobjects where id = object_id(N'[dbo].[GP_RWXZTSelect]') and OBJECTPROPERTY(id, N'IsProcedure') = 1";
                int _Result = dbHelper.ExecuteSQL(sql).Rows.Count;
                if (_Result == 0)
                {
                    // Any failure while reading or running the script is swallowed, and
                    // CreateProduce returns normally.
                    try
                    {
                        StringBuilder sb = new StringBuilder();
                        Assembly asm = Assembly.GetAssembly(typeof(TrayAppUtils));
                        using (Stream s = asm.GetManifestResourceStream("CarpaServer.Tray.SQLManage.GP_RWXZTSelect.sql"))
                        {
                            // Read line by line with Encoding.Default, the system ANSI code page,
                            // and sent as one text.
                            using (StreamReader sr = new StreamReader(s, Encoding.Default))
                            {
                                String line;
                                while ((line = sr.ReadLine()) != null)
                                {
                                    sb.AppendLine(line);
                                }
                            }

                            dbHelper.ExecuteNonQuerySQL(sb.ToString());
                        }
                    }
                    catch { }
                }
            }
        }
        /// <summary>
        /// 当client和server是否一致
        /// </summary>
        /// <returns></returns>
        public static bool IsWebHostSep()
        {
            // Compares the COMPUTERNAME environment variable with the SQL Server host name using
            // case-sensitive ordinal equality, so PC1 against pc1 counts as different and returns
            // true.
            string _localMachine = Environment.GetEnvironmentVariable("ComputerName");
            using (DbHelper dbHelper = CreateDbHelper(CurrentConnectionString))
            {
                string sql = "select  SERVERPROPERTY('MachineName')";
                string _remoteMachine = Convert.ToString(dbHelper.ExecuteScalerSQL(sql));
                if (_localMachine != _remoteMachine)//如果不一致
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// 判断文件大小是否超过30GB 30*1024*1024*1024
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public static bool IsOverLength(string filepath)
        {
            System.IO.FileInfo f = new System.IO.FileInfo(filepath);
            Int64 _flen = f.Length;
            // The test is strictly greater, so a file of exactly 30 GB returns false;
            // FileInfo.Length throws if the file does not exist.
            return _flen > 32212254720;
        }
        /// <summary>
        /// 查询数据库账套相关信息
        /// </summary>
        /// <returns></returns>
        public static IHashObjectList DataBases()
        {
            using (DbHelper dbHelper = CreateDbHelper(CurrentConnectionString))
            {
                // Makes sure GP_RWXZTSelect exists before calling it; CreateProduce opens its own
                // connection for this.
                CreateProduce();
                IHashObject ho = new HashObject();
                // For example, product V3 passes zttablename V3ZTInfo to the procedure.
                ho["zttablename"] = string.Format("{0}ZTInfo", CruVersion);
                return dbHelper.ProcedureSelect("GP_RWXZTSelect", ho);
            }
        }
        /// <summary>
        /// 查询所有用户数据库
        /// </summary>
        /// <returns></returns>
        public static IHashObjectList DataALLBases()
        {
            using (DbHelper dbHelper = CreateDbHelper(CurrentConnectionString))
            {
                // System databases and any name containing ReportServer are left out.
                return dbHelper.Select("select * from sysdatabases  where [name] not in ('master','tempdb','model','msdb') and [name] not like '%ReportServer%' ");
            }
        }
        /// <summary>
        /// 查询数据库是否存在
        /// </summary>
        /// <param name="dbname">数据库名</param>
        /// <returns>同名数据库的个数</returns>
        public static int ExistDataBase(string dbname)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" use master  ");
            sb.Append(" select COUNT(0) from  sysdatabases  where [name]='");
            sb.Append(SqlText(dbname));
            sb.Append("'");


            using (DbHelper dbHelper = CreateDbHelper(CurrentConnectionString))
            {
                // Number of databases named dbname, converted through Int16.
                return Convert.ToInt16(dbHelper.ExecuteScalerSQL(sb.ToString()));
            }
        }
        /// <summary>
        /// 用于后台数据库添加账套.
        /// </summary>
        /// <param name="pdata"></param>
        /// <returns></returns>
        public static bool ExistAccount(IHashObject pdata)
        {
            // Returns true as soon as a database name, or a row of a database's account table,
            // matches one of dbname, ztcode or ztname from pdata; otherwise false. Each database
            // costs one ZTInfo query and possibly one lookup.
            IHashObjectList databases = DataBases();
            object objResult = null;
            using (DbHelper helper = CreateDbHelper(CurrentConnectionString))
            {
                StringBuilder sb = new StringBuilder();

                foreach (IHashObject item in databases)
                {
                    // When modfly holds the string modfly, the database named dbname is skipped,
                    // so an account being edited does not collide with itself.
                    if (pdata.GetValue<string>("modfly") == "modfly" && item.GetValue<string>("name") == pdata.GetValue<string>("dbname"))
                    { }
                    else
                    {
                        // The database name is compared with all three inputs using ordinal string
                        // equality.
                        if (item.GetValue<string>("name") == pdata.GetValue<string>("dbname") || item.GetValue<string>("name") == pdata.GetValue<string>("ztcode") || item.GetValue<string>("name") == pdata.GetValue<string>("ztname")) return true;

                        // Looks up this version's account table in that database; a null or empty
                        // result means the database is not searched further.
                        objResult = ZTInfo(item.GetValue<string>("name"));
                        if (objResult != null && objResult.ToString() != "")
                        {
                            // The builder is reused across iterations, so it is cleared first.
                            sb.Remove(0, sb.Length);
                            sb.Append(" use [");
                            sb.Append(SqlName(item.GetValue<string>("name")));
                            sb.Append("] select * from ");
                            sb.Append(objResult.ToString());

                            // Six comparisons: ztcode and ztname each checked against ztcode,
                            // ztname and dbname.
                            sb.Append(" where (ztcode='");
                            sb.Append(SqlText(pdata.GetValue<string>("ztcode")));
                            sb.Append("' or ztcode='");
                            sb.Append(SqlText(pdata.GetValue<string>("ztname")));
                            sb.Append("' or ztcode='");
                            sb.Append(SqlText(pdata.GetValue<string>("dbname")));
                            sb.Append("')");
                            sb.Append(" or (ztname='");
                            sb.Append(SqlText(pdata.GetValue<string>("ztcode")));
                            sb.Append("' or ztname='");
                            sb.Append(SqlText(pdata.GetValue<string>("ztname")));
                            sb.Append("' or ztname='");
                            sb.Append(SqlText(pdata.GetValue<string>("dbname")));
                            sb.Append("')");
                            objResult = helper.ExecuteScalerSQL(sb.ToString());
                            // Any non-null, non-empty result counts as a clash.
                            if (objResult != null && objResult.ToString() != "")
                                return true;

                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 查询数据库中当前版本的账套信息表名
        /// </summary>
        /// <param name="dbname"></param>
        /// <returns></returns>
        public static object ZTInfo(string dbname)
        {
            // Switches to dbname and looks for a user table named after the product. For A8 the
            // query is use [acc] select [name] from sysobjects where xtype='u' and
            // (name='A8ZTInfo'). It returns whatever the scalar query gives.
            StringBuilder sb = new StringBuilder();
            using (DbHelper dbHelper = CreateDbHelper(CurrentConnectionString))
            {
                sb.Remove(0, sb.Length);
                sb.Append(" use [");
                sb.Append(SqlName(dbname));
                sb.Append("]  select [name] from sysobjects where xtype='u' and (name=");
                if (TrayAppUtils.CruVersion == "V3")
                {
                    sb.Append("'V3ZTInfo'");
                }
                else if (TrayAppUtils.CruVersion == "A8")
                {
                    sb.Append("'A8ZTInfo'");
                }
                else if (TrayAppUtils.CruVersion == "QP")
                {
                    sb.Append("'QPZTInfo'");
                }
                sb.Append(")");
                return dbHelper.ExecuteScalerSQL(sb.ToString());
            }
        }
        public static void MessageBox(int ErrorCode)
        {
        }
        public static void MessageBox(bool cond, string msg)
        {
            // Throws an Exception with msg when cond is true, which ends the caller's work at this
            // point.
            if (cond)
            {
                throw new Exception(msg);
            }
        }
        public static void MessageBox(string msg)
        {
            // Always throws, so the call never returns.
            throw new Exception(msg);
        }
        /// <summary>
        /// 获取数据库安装目录
        /// </summary>
        /// <returns></returns>
        public static string getDirectory()
        {
            // Resolves ..\DataBase\ relative to the application base directory; e.g. base
            // C:\App\bin\ gives C:\App\DataBase\. An empty result means the folder is missing.
            string tt = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"..\DataBase\");

            return Directory.Exists(tt) ? Path.GetFullPath(tt) : "";
        }

        public static string getRestoreDataBaseDirectory(string databasename)
        {
            string directionry = "";
            StringBuilder sb = new StringBuilder();
            using (DbHelper dbHelper = CreateDbHelper(CurrentConnectionString))
            {
                sb.Remove(0, sb.Length);
                sb.Append(" use ");
                sb.Append("master");
                // Reads the primary file path recorded in master's sysdatabases.
                sb.Append("  select filename  from  sysdatabases where [name]='" + SqlText(databasename) + "'");
                DataRow row = dbHelper.ExecuteFirstRowSQL(sb.ToString());
                if (row.Table.Columns.Count != 0)
                {
                    string filepath = "";
                    // Rebuilds the path from its backslash parts, dropping empty parts before the
                    // file name; e.g. D:\Data\\db.mdf becomes D:\Data\db.mdf.
                    string[] paths = row["filename"].ToString().Split('\\');
                    for (int i = 0; i < paths.Length; i++)
                    {
                        if (i != (paths.Length - 1))
                        {
                            if (paths[i] != null && paths[i].ToString() != "")
                            {
                                filepath += paths[i].ToString() + "\\";
                            }
                        }
                        else
                        {
                            filepath += paths[i].ToString();
                        }

                    }
                    // File.Exists checks the path on the machine running this code, not on the SQL
                    // Server host.
                    if (File.Exists(filepath))
                    {
                        directionry = Path.GetDirectoryName(filepath);
                    }
                    else
                    {
                        directionry = "";
                    }
                }
                else
                {
                    directionry = "";
                }
            }
            return directionry;
        }

        public static string getRestoreALLDataBaseDirectory(string databasename, int type)
        {
            string directionry = "";
            StringBuilder sb = new StringBuilder();
            using (DbHelper dbHelper = CreateDbHelper(CurrentConnectionString))
            {
                // Returns the full file path, not a directory, for the given fileid; in SQL
                // Server, fileid 1 is the primary data file and 2 the first log file.
                string sql = string.Format("select filename  from  sysaltfiles where dbid=DB_ID('{0}') and fileid={1}", SqlText(databasename), type);
                sb.Remove(0, sb.Length);
                sb.Append(" use ");
                sb.Append("master ");
                sb.Append(sql);
                DataRow row = dbHelper.ExecuteFirstRowSQL(sb.ToString());

                directionry = row["filename"].ToString();

            }
            return directionry;
        }
        public static bool PathExists(string datFileName)
        {
            // A blank name counts as present, the opposite of DirectoryExists; null throws on
            // Trim.
            if (datFileName.Trim() == "") return true;
            return File.Exists(datFileName);
        }
        public static bool DirectoryExists(string datFileName)
        {
            // A blank name means no directory and returns false.
            if (datFileName.Trim() == "")
                return false;
            else
            {

                bool t = Directory.Exists(datFileName);
                return Directory.Exists(datFileName);
            }
        }
        public static bool IsFileName(string pathInfo)
        {
            // True when the last segment has an extension: backup.bak gives true, C:\Backup gives
            // false.
            if (!string.IsNullOrEmpty(Path.GetExtension(pathInfo)))
            {
                return true;
            }
            return false;
        }
        public static bool IsNumber(string DatabaseName)
        {
            // Returns true only when the first character parses as a digit; 1abc gives true, while
            // abc and a-b give false. The trim applies only to the length test, so 1abc with a
            // leading space gives false.
            if (DatabaseName.Trim().Length > 0)
            {
                int n = 0;
                if (!int.TryParse(DatabaseName.Substring(0, 1), out n))
                {
                    if (DatabaseName.IndexOf("-") != -1)
                        return false;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }
        public static IHashObject GetLoginMode()
        {
            IHashObject ho = new HashObject();
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(" USE Master  ");
            // ISNULL gives 1 for rows whose loginmode is null, which is what rows existing before
            // AddLoginModeColumn added the column hold.
            sb.AppendLine(" SELECT ISNULL(loginmode,1) as loginmode FROM RWXsysadmin  ");
            sb.AppendLine(" WHERE Version=@Version");

            using (DbHelper dbHelper = CreateDbHelper(CurrentConnectionString))
            {
                // The product name selects the row, so each product keeps its own mode.
                dbHelper.AddParameter("@Version", AppUtils.productName);
                IHashObject res = dbHelper.SelectFirstRow(sb.ToString());
                // No row for this product also yields loginmode 1; the table must exist, and
                // AddLoginModeColumn creates it.
                if (res == null)
                {
                    res = new HashObject(new string[] { "loginmode" }, new object[] { 1 });
                }
                ho = res;
                return ho;
            }
        }
        public static void AddLoginModeColumn()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(" USE Master  ");
            // Creates RWXsysadmin if missing, then adds loginMode if missing, so repeated calls
            // change nothing.
            sb.AppendLine("IF NOT EXISTS(select TOP 1 ID from sysobjects where xtype='u' and (name='RWXsysadmin')) ");
            sb.AppendLine("BEGIN");
            sb.AppendLine("       CREATE TABLE [dbo].[RWXsysadmin]([Password] [varchar](100) NULL,[Version] [varchar](100)  NULL)");
            sb.AppendLine("END");
            sb.AppendLine(" IF NOT EXISTS (SELECT name FROM syscolumns where id = object_id(N'[RWXsysadmin]') and name = 'loginMode' )");
            sb.AppendLine(" BEGIN");
            // A nullable column added with a DEFAULT leaves existing rows null and gives 1 only to
            // later inserts, hence the ISNULL in GetLoginMode.
            sb.AppendLine("   ALTER TABLE RWXsysadmin ADD loginMode INT DEFAULT(1)");
            sb.AppendLine(" END  ");
            using (DbHelper dbHelper = CreateDbHelper(CurrentConnectionString))
            {
                dbHelper.ExecuteScalerSQL(sb.ToString());
            }
        }
    }
}
