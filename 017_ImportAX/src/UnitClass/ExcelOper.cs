/*
 * Opens an Excel workbook through OleDb and reads one worksheet into a DataSet. OpenExcel stores
 * the path in a static field and asks GetCurrentConnection for a provider string chosen from the
 * Office install found in the registry. On success it replaces the static current instance with
 * one holding the open connection. readExcel then queries the sheet twice: once to learn its
 * columns, then again with a filter that drops rows whose cells are all empty. Because path and
 * current are static, each OpenExcel call overwrites what the previous call left.
 */
using System.Data;
using System.Data.OleDb;
using Microsoft.Win32;

namespace ImportAX.UnitClass {
    public class ExcelOper : System.IDisposable {
        private OleDbConnection oleConn = null;
        private static string path;

        /// <summary>
        /// 当前excel 对象
        /// </summary>
        public static ExcelOper current = null;

        /// <summary>
        /// 打开Excel返回表集合
        /// </summary>
        /// <param name="excelPath">Execl文件路径</param>
        /// <returns></returns>
        public static ExcelOper  OpenExcel(string excelPath) {
            //创建Excel连接
            path = excelPath.Trim();
            // GetCurrentConnection builds its string from the static path, so path has to be
            // assigned before this call.
            string conn = GetCurrentConnection();
            // A null or empty string means no matching Excel install was found, so no connection
            // is tried.
            if(!string.IsNullOrEmpty(conn)) {
                OleDbConnection connection = new OleDbConnection(conn);
                try {
                    connection.Open();
                    current = new ExcelOper();
                    current.oleConn = connection;
                }catch(System.Exception ex) {
                    // Only a missing ACE provider, matched on the localized error text, is turned
                    // into a message box. Any other error is rethrown. In both cases current is
                    // left unchanged.
                    if(ex.Message.Contains("未在本地计算机上注册“Microsoft.ACE.OLEDB")) {
                        System.Windows.Forms.MessageBox.Show("请下载 AccessDatabaseEngine.exe 安装");
                    } else {
                        throw ex;
                    }
                }
            } else {
                System.Windows.Forms.MessageBox.Show("请安装Office2003，2007或2010");
            }
            // This can be null, or an earlier instance, when the connection for this path was not
            // opened.
            return current;
        }

        /// <summary>
        /// 利用ADO.Net的OleDb读取Excel数据
        /// </summary>
        /// <param name="excelPageName">页名称</param>
        /// <returns>读出的数据集</returns>
        public DataSet readExcel(string excelPageName) {
            try {
                // Closing brackets are removed so the name can't end the bracketed identifier
                // early, and "$" addresses a worksheet. For example, Sheet1 gives select * from
                // [Sheet1$], and a null name becomes [$].
                string sqlCmd = "select * from [" + (excelPageName ?? "").Replace("]", "") + "$]";
                OleDbDataAdapter da = new OleDbDataAdapter(sqlCmd, oleConn);
                DataSet ds = new DataSet();
                da.Fill(ds, excelPageName);
                if(ds.Tables[0].Columns.Count > 0) {
                    // A sheet with this exact name skips the empty-row filter and is simply
                    // queried again without a where clause.
                    if(excelPageName != "卡片批量导入模板")
                        sqlCmd = sqlCmd + DeleteEmptyRow(ds);
                    // The second query replaces ds. For columns A and B it runs select * from
                    // [Sheet1$] where [A] is not null or [B] is not null.
                    da = new OleDbDataAdapter(sqlCmd, oleConn);
                    ds = new DataSet();
                    da.Fill(ds, excelPageName);
                }

                return ds;
            } catch(System.Exception ex) {
                throw ex;
            }
        }
        /// <summary>
        /// Builds a where clause keeping rows where at least one column is non-null, e.g. columns
        /// A,B give " where [A] is not null or [B] is not null ".
        /// </summary>
        private string DeleteEmptyRow(DataSet ds) {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(4000);
            sb.Append(" where ");
            for(int i = 0; i < ds.Tables[0].Columns.Count; i++) {
                sb.AppendFormat("[{0}] is not null ", ds.Tables[0].Columns[i].ColumnName.Replace("]", ""));
                if(i != ds.Tables[0].Columns.Count - 1) sb.Append("or ");
            }
            return sb.ToString();
        }
        /// <summary>
        /// 获取当前Excel连接字符串
        /// </summary>
        /// <returns>连接字符串</returns>
        public static string GetCurrentConnection() {
            // Stays null when no version below matches, and OpenExcel reads that as Excel not
            // being installed.
            string OleDbConnString = null;
            RegistryKey regKey = Registry.LocalMachine;
            RegistryKey key2007Below = null; //以前版本的
            RegistryKey key2007 = null;
            RegistryKey key2010 = null;
            RegistryKey key2013 = null;
            //注册表搜索有没有excel安装标记 搜索excel.exe
            key2007Below = regKey.OpenSubKey(@"SOFTWARE\Microsoft\Office\11.0\Excel\InstallRoot\", false);
            if(key2007Below == null)
                key2007Below = regKey.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Office\11.0\Excel\InstallRoot\", false);
            // Versions are tried in the order 11.0, 12.0, 14.0, 15.0. The first key found decides,
            // even if Excel.exe is missing from its folder, and later versions are not tried.
            if(key2007Below != null) {
                string installRoot = key2007Below.GetValue("Path").ToString();
                // The Path value is joined directly with "Excel.exe", so the check relies on that
                // value ending in a separator.
                if(System.IO.File.Exists(installRoot + "Excel.exe")) {
                    // The oldest version gets the Jet 4.0 provider with Excel 8.0 format. HDR=YES
                    // makes the first row supply the column names.
                    OleDbConnString = "provider = Microsoft.jet.oledb.4.0;Data Source=" + path + ";Extended Properties=\"Excel 8.0;HDR=YES\";";
                }
            } else {
                key2007 = regKey.OpenSubKey(@"SOFTWARE\Microsoft\Office\12.0\Excel\InstallRoot", false);
                if(key2007 == null)
                    key2007 = regKey.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Office\12.0\Excel\InstallRoot\", false);
                if(key2007 != null) {
                    string installRoot = key2007.GetValue("Path").ToString();
                    if(System.IO.File.Exists(installRoot + "Excel.exe")) {
                        OleDbConnString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + path + ";Extended Properties=\"Excel 12.0;HDR=YES\";"; //xlsx 2007 
                    }
                } else {
                    key2010 = regKey.OpenSubKey(@"SOFTWARE\Microsoft\Office\14.0\Excel\InstallRoot", false);
                    if(key2010 == null)
                        key2010 = regKey.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Office\14.0\Excel\InstallRoot\", false);
                    if(key2010 != null) {
                        string installRoot = key2010.GetValue("Path").ToString();
                        if(System.IO.File.Exists(installRoot + "Excel.exe")) {
                            OleDbConnString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + path + ";Extended Properties=\"Excel 12.0;HDR=YES\";"; //xlsx 2010
                        }

                    } else {
                        key2013 = regKey.OpenSubKey(@"SOFTWARE\Microsoft\Office\15.0\Excel\InstallRoot", false);
                        if(key2013 == null)
                            key2013 = regKey.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Office\15.0\Excel\InstallRoot\", false);
                        if(key2013 != null) {
                            string installRoot = key2013.GetValue("Path").ToString();
                            if(System.IO.File.Exists(installRoot + "Excel.exe")) {
                                // Unlike the other ACE branches, this one names provider version
                                // 15.0.
                                OleDbConnString = "Provider=Microsoft.ACE.OLEDB.15.0;Data Source=" + path + ";Extended Properties=\"Excel 12.0;HDR=YES\";"; //xlsx 2013
                            }

                        } else {

                            // Last resort when no versioned key exists: the App Paths entry is
                            // accepted only if its path contains OFFICE15, and it then gets ACE
                            // 12.0.
                            RegistryKey xOffice = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\Excel.exe");
                            if(xOffice != null) {
                                string installRoot = xOffice.GetValue("Path").ToString();
                                if(installRoot.ToUpper().Contains("OFFICE15")) {
                                    if(System.IO.File.Exists(installRoot + "Excel.exe")) {
                                        OleDbConnString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + path + ";Extended Properties='Excel 12.0;HDR=YES';"; //xlsx 2013
                                    }
                                }
                            }
                        }
                    }
                }
            }
            regKey.Close();
            return OleDbConnString;
        }

        #region IDisposable 成员

        /// <summary>
        /// Releases the OleDb connection. The static current field still refers to this instance
        /// afterwards.
        /// </summary>
        public void Dispose() {
            if(oleConn != null)
                oleConn.Dispose();
        }

        #endregion

    }
}
