/*
 * Fills the about page's Context with the user count, edition and product names, registration
 * details, assembly version and build time, and the edition history table. Registration fields are
 * filled only when the OffLine setting is in a fixed set and zcflag reads "1"; otherwise each one
 * is an empty string. Entry2DB runs before those reads, and the CertCode and SafeCode lookups use
 * the same sysdata1 names it updates.
 */
namespace CarpaServer.Common
{
	using System;
	using System.Data;
	using Galbenia.Web.Ajax;
	using Galbenia.Web.Script;
	using QuanoLia;
	using Aspose.Excel;
	using System.Reflection;
	using CarpaServer.Service;

    [NeedLogin]
    public class AboutUsService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["userNum"] = CarpaServer.Service.ServiceUtils.GetUserNum();
            Context["editionName"] = CarpaServer.Service.ServiceUtils.GetEditionName();
            Context["productName"] = CarpaServer.Service.ServiceUtils.GetProductName();
            int zcflag = 0;// 未注册
            string offLine = AppUtils.CheckUserConfig("SysData1", "OffLine", "2");
            // Any OffLine value outside 0, 4, 6, 8 and 50, including the default "2", leaves
            // zcflag at 0 without reading the stored registration flag.
            if(offLine == "0" || offLine == "4" || offLine == "6" ||  offLine == "8" || offLine == "50")
            {
                string zcFlag = AppUtils.CheckUserConfig("sysdata1", "zcflag", "0");// 0, 代表未注册 1, 代表已注册
                if (zcFlag == "1") zcflag = 1;
            }
            
            Entry2DB();
            Context["isAdmin"] = AppUtils.UserInfo.IsAdmin;
            Context["certCode"] = zcflag == 0?"": AppUtils.CheckUserConfig("sysdata1", "CertCode", "");
            Context["safeCode"] = zcflag == 0 ? "" : AppUtils.CheckUserConfig("sysdata1", "SafeCode", "");
            Context["companyName"] = zcflag == 0 ? "" : AppUtils.CheckUserConfig("sysdata1", "company", "");
            Context["areaName"] = zcflag == 0 ? "" : AppUtils.CheckUserConfig("sysdata1", "areaname", "");
            Context["dogNo"] = zcflag == 0 ? "" : AppUtils.CheckUserConfig("sysdata1", "dogno", "");
            Context["seriaNo"] = zcflag == 0 ? "" : AppUtils.CheckUserConfig("sysdata1", "seriano", "");
            Context["useDate"] = zcflag == 0 ? "" : AppUtils.CheckUserConfig("sysdata1", "usedate", "");
            Context["zcDate"] = zcflag == 0 ? "" : AppUtils.CheckUserConfig("sysdata1", "zcdate", "");
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            Context["version"] = GetVersion(version);
            Context["date"] = GetDate(version);
            Context["imgname"] = AppUtils.IsTop ? "key_Top.png" : "key_NoTop.png";
            Context["VersionDataSource"] = GetVersionList();
        }
        /// <summary>
        /// Copies CertCode and SafeCode from GSecurityLib's certificate info into sysdata1 when
        /// that info has a value; otherwise nothing is written.
        /// </summary>
        private void Entry2DB()
        {
            var info = GSecurityLib.GetCertInfo(0);
            if (info.HasValue)
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    // The values are placed into the SQL text itself, so each first goes through
                    // EscapeSql, which doubles single quotes: ab'c becomes ab''c.
                    string sql = string.Format("UPDATE dbo.sysdata1 SET SubValue = '{0}' WHERE SubName = 'CertCode';UPDATE dbo.sysdata1 SET SubValue = '{1}' WHERE SubName = 'SafeCode'",
                        EscapeSql(info.Value.CertCode), EscapeSql(info.Value.SafeCode));
                    dbHelper.ExecuteNonQuerySQL(sql);
                }
            }
        }

        /// <summary>
        /// A null value becomes an empty string; anything else goes through ToString with each '
        /// doubled.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        private static DateTime minVersionDateTime = new DateTime(2000, 1, 1, 0, 0, 0);
        private string GetVersion(Version version)
        {
            return "v" + version.ToString();
        }
        private string GetDate(Version version)
        {
            // Build counts days and Revision counts two-second steps from the base time. Build 1
            // with Revision 1800 gives one day and 3600 seconds after the base.
            DateTime dt = minVersionDateTime.AddDays(version.Build).AddSeconds(version.Revision * 2);
            return dt.ToString("yyyy-MM-dd HH:mm:ss");
        }
        /// <summary>
        /// Edition rows are returned in id order, and the DbHelper is disposed once ExecuteSQL has
        /// returned the table.
        /// </summary>
        private DataTable GetVersionList()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "SELECT edition,pubdate,Comment FROM dbo.edition ORDER BY id";

                return dbHelper.ExecuteSQL(sql);
            }
        }


    }
}
