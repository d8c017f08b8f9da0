/*
 * Lets a tray page assign reports to server databases inside a chosen account database. Initialize
 * checks the account version, then publishes a pager source listing six fixed report codes with
 * their current server id, plus a list string of the available servers. SetReport writes the
 * choice for one report. Every query switches database with USE on the curdb name, doubling any ]
 * so the name stays inside the brackets.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using System.Data.SqlClient;
using CarpaServer.Vch;


namespace CarpaServer.Tray
{
    public class ReportServerService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            CheckVersion();
            Context["data"] = new ReportServerPagerSource(PageParams);
            Context["item"] = Servers(PageParams.GetValue<String>("curdb"));
        }
        private void CheckVersion()
        {
            // The version arrives as text in accver; any value below 9.1 stops the page with an
            // error.
            double accver = System.Convert.ToDouble(PageParams.GetValue<String>("accver"));
            VchUtils.CheckError(System.Convert.ToDouble(accver) < 9.1, "此功能用于9.1以上版本的账套");
        }

        [WebMethod]
        public string Servers (  string curdb)
        {
            if (String.IsNullOrEmpty(curdb)) return null;
            // Produces one string such as "0=默认,3=name3,5=name5". It always starts with the
            // default entry and appends each ServerDbs row in id order; with no rows, only the
            // default entry remains.
            string sql = "USE [" + curdb.Replace("]", "]]") + "]; SELECT '0=默认'+ISNULL(cast((SELECT ','+CAST(serverdbId AS varchar(10))+'='+name FROM dbo.ServerDbs ORDER BY serverdbId FOR XML PATH('')) AS nvarchar(max)),'') AS s ;";
            using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
            {
                object value = dbHelper.ExecuteScalerSQL(sql);
                return Convert.ToString(value);
            }
        }

        [WebMethod]
        public bool SetReport(String curdb, int rid, int sid)
        {
            string sql = "USE [" + (curdb ?? "").Replace("]", "]]") + "]; UPDATE Reports SET serverdbId=@sid WHERE reportId=@rid ";
            using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
            {
                dbHelper.AddParameter("@sid", sid);
                dbHelper.AddParameter("@rid", rid);

                // Any failure of the update is returned as false instead of being thrown.
                try
                {
                dbHelper.ExecuteNonQuerySQL(sql);
                }
                catch
                {
                    return false;
                }
                return true;
            }
        }
        
    }
    [Serializable]
    public class ReportServerPagerSource : XWDbPagerDataSource
    {
        public ReportServerPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["chvOperatorID"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            String curdb =queryParams.GetValue<string>("curdb");
            // Returns null when no database is named.
            if (string.IsNullOrEmpty(curdb)) return null;
            string sql = "USE [" + curdb.Replace("]", "]]") + "]; SELECT reportId as rid,name AS r,serverdbId AS s FROM dbo.Reports  WHERE [code] IN ('B02002','S01004','S01005','K03001','K03006','B09002') ;";
            using (DbHelper dbHelper2 = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
            {
                return dbHelper2.ExecuteSQL(sql);
            }
        }
    }
}
