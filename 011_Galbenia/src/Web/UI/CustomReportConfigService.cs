using System;
using System.IO;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.Script.Internal;
using System.Web;

namespace  Galbenia.Web.UI
{
    /// <summary>
    /// 自定义报表的服务代码。
    /// </summary>
    public class CustomReportConfigService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 保存上传文件的数据。
        /// </summary>
        /// <param name="fileInfo">接收文件信息的对象</param>
        [WebMethod]
        public IHashObject SaveUploadData(FileInfo fileInfo)
        {
            IHashObject hashObj = new HashObject();
            // Reads the whole uploaded script as text; the reader owns the posted stream and
            // closes it when the block ends.
            using (StreamReader streamReader = new StreamReader(fileInfo.file.InputStream)) {
                string fileData = streamReader.ReadToEnd();
                // Each keyword is matched case-insensitively anywhere in the text, so it also
                // matches inside longer words such as an "IsDeleted" column, and the upload is
                // then rejected.
                if (IsExist(fileData, "delete") || IsExist(fileData, "truncate") || IsExist(fileData, "drop") || IsExist(fileData, "alter")) {
                    throw new Exception("导入的存储过程包含非法字符【delete】【truncate】【drop】【alter】,无法导入成功。");
                }

                // The name is taken from the script text before it runs, so the same text both
                // creates the procedure and tells which one to inspect.
                string procName = GetProcName(fileData);
                using (DbHelper dbHelper = SelfDataAppUtils.CreateDbHelper()) {
                    // The whole script runs as one batch; the same command object is then reused
                    // to look up the new procedure.
                    dbHelper.ExecuteNonQuerySQL(fileData);
                    
                    dbHelper.Command.CommandText = procName;
                    dbHelper.Command.CommandType = CommandType.StoredProcedure;

                    // Asks SQL Server for the procedure's parameter list; the cast needs the
                    // helper's command to be a SqlCommand.
                    SqlCommandBuilder.DeriveParameters((SqlCommand)dbHelper.Command);
                    // The derived list puts the return value ahead of the declared parameters;
                    // dropping it leaves only the parameters a caller fills in.
                    if (dbHelper.Command.Parameters[0].ParameterName == "@RETURN_VALUE") {
                        dbHelper.Command.Parameters.RemoveAt(0);
                    }
                    foreach (DbParameter parameter in dbHelper.Command.Parameters) {
                        // Keys keep their "@" prefix, so no parameter key can equal the plain
                        // "procName" key added below.
                        hashObj.Add( parameter.ParameterName, "");
                    }

                    hashObj.Add("procName", procName);
                }
            }
            return hashObj;
        }

        private string GetProcName(string text)
        {
            // "procedure" is searched first because "proc" is its prefix and would otherwise match
            // at the same place with the wrong offset; the first occurrence anywhere in the text
            // is used.
            int startIndex = GetIndex(text, "procedure"); 
            string returnValue = "";
            if (startIndex == -1) {
                startIndex = GetIndex(text, "proc");
            } else {
                // Newlines become '\r' and tabs become spaces, so only two separators need
                // checking; e.g. "CREATE PROCEDURE dbo.Rpt\n@a int" gives "dbo.Rpt\r@a int", '\r'
                // at 7 comes before ' ' at 10, so the result is "dbo.Rpt".
                returnValue = text.Substring(startIndex + 9).Trim().Replace('\n', '\r').Replace('\t', ' ');
                int endIndex = 0;
                if (returnValue.IndexOf('\r') != -1 && returnValue.IndexOf(' ') != -1) {
                    if (returnValue.IndexOf('\r') < returnValue.IndexOf(' ')) {
                        endIndex = returnValue.IndexOf('\r');
                    } else {
                        endIndex = returnValue.IndexOf(' ');
                    }
                } else if(returnValue.IndexOf('\r') != -1) {
                    endIndex = returnValue.IndexOf('\r');
                } else if (returnValue.IndexOf(' ') != -1) {
                    endIndex = returnValue.IndexOf(' ');
                }
                // When neither separator is found, endIndex stays 0 and the name comes back empty.
                return returnValue.Substring(0, endIndex);
            }

            if (startIndex == -1) {
                return "";
            }
            
            // Skips the four letters of "proc"; e.g. "create proc Rpt as" gives "Rpt as",
            // whitespace at 3, so the name is "Rpt".
            returnValue = text.Substring(startIndex + 4).Trim();
            int nameEnd = returnValue.IndexOfAny(new char[] { ' ', '\r', '\n', '\t' });
            return nameEnd == -1 ? returnValue : returnValue.Substring(0, nameEnd);
        }

        private int GetIndex(string str ,string subStr)
        {
            return str.IndexOf(subStr, 0, str.Length, StringComparison.CurrentCultureIgnoreCase);
        }

        private bool IsExist(string str, string subStr)
        {
            return str.IndexOf(subStr, 0, str.Length, StringComparison.CurrentCultureIgnoreCase) != -1;
        }

        [WebMethod]
        public void DeleteProc(string procedureName)
        {
            using (DbHelper dbHelper = SelfDataAppUtils.CreateDbHelper()) {
                try {
                    dbHelper.BeginTransaction();
					XWTableManager.CreateCustomReport(dbHelper);	//自定义报表相关

                    // Single quotes are doubled so the name can sit inside a quoted SQL literal.
                    string nameText = (procedureName ?? string.Empty).Replace("'", "''");
                    // Registration is checked before the row is deleted, since the drop below
                    // depends on it.
                    bool isCustomReport = dbHelper.ExecuteScalerSQL("select 1 from xw_CustomReport where [ProcedureName] = @procedureName", new string[] { "@procedureName" }, new object[] { procedureName }) != null;
                    dbHelper.ExecuteNonQuerySQL(string.Format(@"delete from xw_CustomReport where [ProcedureName] = '{0}'", nameText));
                    // The procedure is dropped only if it was registered as a custom report and a
                    // stored procedure of that name exists.
                    if (isCustomReport && dbHelper.ExecuteIntSQL(string.Format(@"select 1 from sysobjects where xtype='p' and name='{0}'", nameText)) != 0) {
                        // Closing brackets are doubled so the name stays inside the bracketed
                        // identifier.
                        dbHelper.ExecuteNonQuerySQL(string.Format("drop proc [{0}]", procedureName.Replace("]", "]]")));
                    }
                    dbHelper.CommitTransaction();
                    // Clears the saved query configuration for this name after the commit.
                    new XWDataService().SaveQueryConfig(procedureName, null);
                }catch(Exception ex) {
                    dbHelper.RollbackTransaction();
                    // Only the message is carried on; the original exception's stack trace is not
                    // kept.
                    throw new Exception(ex.Message);
                }
            }
        }

        [WebMethod]
        public void SaveData(string procedureName, string caption, string reportInfo,string isAddState , bool isSystemReport)
        {
            // The string "false" is rejected, null means update an existing row, and any other
            // value inserts a new one.
            if (isAddState == "false") {
                throw new Exception("非系统正常触发事件");
            }
            // System reports live in the XWSettings.SystemReports dictionary, so they are updated
            // there and never reach the table.
            if (isSystemReport) {
                if (!XWSettings.SystemReports.ContainsKey(procedureName)) {
                    throw new Exception("该系统报表已经被删除，请关闭页面");
                }
                XWSettings.SystemReports[procedureName] = reportInfo;
                return;
            }
            
            using (DbHelper dbHelper = SelfDataAppUtils.CreateDbHelper()) {
                XWTableManager.CreateCustomReport(dbHelper);	//自定义报表相关
                string sql = "";
                if (isAddState == null) {
                    sql = "update xw_CustomReport set [ReportInfo] = @reportInfo where [ProcedureName] = @procedureName";
                    dbHelper.AddParameter("@procedureName", procedureName);
                    dbHelper.AddParameter("@reportInfo", reportInfo);

                    dbHelper.ExecuteNonQuerySQL(sql);
                    // Invalidates the "__CustomReportConfig" client cache entry after the change
                    // is written.
                    Settings.InvalidateClientCache("__CustomReportConfig");
                    return;
                }
                sql = "insert into xw_CustomReport([ProcedureName],[Caption],[ReportInfo]) values(@procedureName,@caption,@reportInfo)";
                dbHelper.AddParameter("@procedureName", procedureName);
                dbHelper.AddParameter("@caption", caption);
                dbHelper.AddParameter("@reportInfo", reportInfo);
                dbHelper.ExecuteNonQuerySQL(sql);
                Settings.InvalidateClientCache("__CustomReportConfig");
            }
        }
    }

    /// <summary>
    /// Inside this namespace, FileInfo means this class, not System.IO.FileInfo, because types in
    /// the enclosing namespace take precedence over using directives.
    /// </summary>
    public class FileInfo {
        public HttpPostedFile file = null;
    }
}
