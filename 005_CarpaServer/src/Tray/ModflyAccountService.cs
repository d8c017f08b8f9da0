/*
 * Loads and saves the settings of the account database named by the dataname page parameter or the
 * dbname request field. Initialize may first copy IsUseAcSystem from a matching database found
 * through master. It then puts the BType row with TypeID '00000', enriched with sysdata and
 * Userconfig values by GetDefaultValue, into Context["pds"]. ModflyAccount checks the user and
 * builds an update or insert of ztcode and ztname, then calls UpdateEdition, SaveModfly,
 * SaveSysData, SaveCorp and UpdatePeriod before running that statement last. SaveSysData writes
 * the con field that SaveCorp connects with, so their order matters.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Windows.Forms;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

#endregion

namespace CarpaServer.Tray
{
    /// <summary>
    /// 修改账套
    /// </summary>
    [NeedLogin]
    public class ModflyAccountService : PageService
    {
        #region "界面事件"

        public override void Initialize()
        {
            TrayAppUtils.IsManager = true;
            base.Initialize();
            // The BType query names the database explicitly with use, and the later sysdata read
            // runs on the same helper.
            using (DbHelper db = AppUtils.CreateDbHelper(PageParams["dataname"].ToString()))
            {
                #region "服务器端代码"

                // Runs before IsUseAcSystem is read below, so Context reflects any value this step
                // copies from another database.
                UpdateNewDataBaseAloneusebsys();

                StringBuilder sql = new StringBuilder();
                sql.Append(" use [");
                // QuoteName doubles ] so the name stays inside the brackets.
                sql.Append(QuoteName(PageParams.GetValue<string>("dataname")));
                sql.Append("] SELECT TOP 1 * FROM BType WHERE TypeID='00000' ");
                IHashObject pds = db.SelectSingleRow(sql.ToString());
                GetDefaultValue(db, pds);

                Context["pds"] = pds;
                object isuseacsystem = db.ExecuteScalerSQL("select SubValue from dbo.sysdata where SubName='IsUseAcSystem'");
                // True only when the setting exists and its text is exactly "1".
                Context["isuseacsystem"] = isuseacsystem != null && isuseacsystem.ToString() == "1";
                #endregion
            }
        }


        /// <summary>
        /// Copies IsUseAcSystem into the target database from the first other database on the
        /// server that passes every check below, unless the target already has a ProInfo row. A
        /// candidate must have a table named AppUtils.productName plus ZTInfo, the same Version
        /// value as the target, and ZCFlag 1 in sysdata1.
        /// </summary>
        private void UpdateNewDataBaseAloneusebsys()
        {
            string str = GetMasterDBConnStr();
            IHashObject singleRow = new HashObject();
            // Connects through the master connection string from GetMasterDBConnStr, so every
            // database can be reached with [name].. prefixes.
            using (DbHelper db = new DbHelper(str, true))
            {
                singleRow = db.SelectFirstRow(string.Format("select * from [{0}]..sysdata  where SubName='ProInfo'",
                                                            QuoteName(PageParams["dataname"].ToString())));
                if (singleRow != null && singleRow.Count > 0)
                {
                    return; //账套已经有初始化会计期间
                }
                // System and sample databases are excluded by name; the rest are scanned in the
                // order the query returns them.
                IHashObjectList newdataList =
                    db.Select(
                        "SELECT name FROM master.dbo.sysdatabases where name not in ('master','tempdb','model','msdb','pubs','Northwind') ");
                for (int i = 0; i < newdataList.Count; i++)
                {
                    string dataname = newdataList[i]["name"].ToString().ToLower();
                    IHashObject nerData = null;
                    // A database whose objects cannot be read makes this query throw; the error is
                    // swallowed and that database is skipped, as is one without the ZTInfo table.
                    try
                    {
                        nerData = db.SelectFirstRow(string.Format("SELECT TOP 1 1 FROM [{0}]..sysobjects WHERE name = '{1}ZTInfo'",
                                                                 dataname, AppUtils.productName.ToString()));
                    }
                    catch (Exception)
                    {
                    }
                    if (nerData == null)
                        continue;
                    nerData = db.SelectFirstRow(string.Format("SELECT SubValue From [{0}]..SysData WHERE SubName = 'Version'",
                                                                 dataname));

                    // A missing Version row counts as an empty version, which must then match the
                    // target's value.
                    string newdataVersion = nerData == null ? "" : nerData.GetValue<string>("subvalue");
                    singleRow = db.SelectFirstRow(string.Format("SELECT SubValue From [{0}]..SysData WHERE SubName = 'Version' ",
                                                                QuoteName(PageParams["dataname"].ToString())));
                    if (newdataVersion != singleRow.GetValue<string>("subvalue"))
                        continue;

                    nerData = db.SelectFirstRow(string.Format("SELECT * FROM [{0}]..sysdata1 WHERE SubName='ZCFlag'", dataname));
                    if (nerData["subvalue"].ToString() == "" || nerData.GetValue<int>("subvalue") != 1)
                    {
                        //备份账套，账套未启用
                        continue;
                    }

                    // Sets every IsUseAcSystem row of the target to the candidate's value, then
                    // stops at the first match.
                    db.ExecuteIntSQL(string.Format(@"UPDATE [{0}]..sysdata SET SubValue=B.SubValue
FROM [{0}]..sysdata A,[{1}]..sysdata B
WHERE A.SubName='IsUseAcSystem' AND B.SubName='IsUseAcSystem'", QuoteName(PageParams["dataname"].ToString()), dataname));
                    break;
                }
            }
        }
        #endregion

        #region "页面相关方法"

        /// <summary>
        /// Replaces the Initial Catalog value with master; for example, "Data Source=s;Initial
        /// Catalog=abc;User ID=u" becomes "Data Source=s;Initial Catalog=master;User ID=u". The
        /// match is case-sensitive and needs "Initial Catalog=" followed later by a semicolon. A
        /// blank string is returned trimmed and unchanged.
        /// </summary>
        public static string GetMasterDBConnStr()
        {
            string masterConnStr = AppUtils.MasterConnectionString.Trim();
            if (masterConnStr.Length > 0)
            {
                string ss1 = "Initial Catalog=";
                int i = masterConnStr.IndexOf(ss1) + ss1.Length;
                int ii = masterConnStr.IndexOf(";", i);
                return string.Format("{0}master{1}", masterConnStr.Substring(0, i),
                                     masterConnStr.Substring(ii, masterConnStr.Length - ii));
            }
            return masterConnStr;
        }

        [WebMethod]
        [NeedSyncProxy]
        public bool GetIsHaveAcPeriod(IHashObject data)
        {
            // True when Ac_Period in the dbname database has at least one row with Deleted=0.
            DataRow dr = AppUtils.CreateDbHelper(data.GetValue<string>("dbname")).ExecuteFirstRowSQL("SELECT TOP 1 1 FROM Ac_Period WHERE Deleted=0");
            return (dr != null && dr[0] != null)==true ? true: false;
        }

        /// <summary>
        /// Adds each setting to data under its lowercased name. union all takes its column names
        /// from the first select, so the Userconfig and count rows also arrive as SubName and
        /// SubValue.
        /// </summary>
        private void GetDefaultValue(DbHelper dbHelper, IHashObject data)
        {
            string strSql =
                @"SELECT 
	SubName,
	SubValue 
FROM dbo.sysdata 
WHERE SubName in
	(
		'bwbcode',
		'bwbcodefullname',
		'fyear',
		'fmonth',
		
		'isfreeitem',
		'isforeigncurrency',
        'aloneusebsys'
	)
union all
SELECT 
	ConfigName,
	Value 
FROM Userconfig 
WHERE ConfigName ='doubleunit'
union all
SELECT 'isHavePeriod' ,CONVERT(VARCHAR(5),(SELECT COUNT(*) FROM Ac_Period))";
            DataTable dt = dbHelper.ExecuteSQL(strSql);
            DataRow dr;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dr = dt.Rows[i];
                data[dr["SubName"].ToString().ToLower()] = dr["SubValue"].ToString();
            }
            // ishaveperiod holds the count of all Ac_Period rows, deleted or not; when it is "0",
            // fyear and fmonth become empty strings whatever sysdata holds.
            data["fyear"] = (dt == null || data["ishaveperiod"].ToString() == "0") ? "" : data["fyear"];
            data["fmonth"] = (dt == null || data["ishaveperiod"].ToString() == "0") ? "" : data["fmonth"];
        }

        /// <summary>
        /// 修改账套
        /// </summary>
        /// <param name="pdata"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public bool ModflyAccount(IHashObject pdata)
        {
            object confirmCount = null;
            // CheckError is given UserID != "00001", so any other user fails here with the message
            // before anything is written.
            AppUtils.CheckError(UserInfo.UserID != "00001", "对不起！您无权修改公司基本信息！");
            using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" use [");
                sb.Append(QuoteName(pdata.GetValue<string>("dbname")));
                sb.Append("] select count(0) from [");
                sb.Append(QuoteName(pdata.GetValue<string>("tname")));
                sb.Append("]");
                // Counts rows in the tname table of dbname. Any rows lead to an update of ztcode
                // and ztname on every row, since the update has no WHERE; no rows lead to a single
                // insert.
                confirmCount = dbHelper.ExecuteScalerSQL(sb.ToString());
                sb.Remove(0, sb.Length);
                if (Convert.ToInt16(confirmCount) > 0)
                {
                    sb.Append(" update [");
                    sb.Append(QuoteName(pdata.GetValue<string>("tname")));
                    sb.Append("] set ztcode='");
                    sb.Append(QuoteValue(pdata.GetValue<string>("ztcode")));
                    sb.Append("',ztname='");
                    sb.Append(QuoteValue(pdata.GetValue<string>("ztname")));
                    sb.Append("'");
                    //修改账套版本
                    UpdateEdition(pdata.GetValue<string>("drpEditon"), pdata.GetValue<string>("dbname"));
                }
                else
                {
                    sb.Append(" insert into [");
                    sb.Append(QuoteName(pdata.GetValue<string>("tname")));
                    sb.Append("] (ZTCode, ZTName) values('");
                    sb.Append(QuoteValue(pdata.GetValue<string>("ztcode")));
                    sb.Append("','");
                    sb.Append(QuoteValue(pdata.GetValue<string>("ztname")));
                    sb.Append("'");
                    sb.Append(")");
                    UpdateEdition(pdata.GetValue<string>("drpEditon"), pdata.GetValue<string>("dbname"));
                }
                SaveModfly(dbHelper, pdata);
                SaveSysData(dbHelper, pdata);
                SaveCorp(pdata);
                UpdatePeriod(dbHelper, pdata);
                // The code and name statement runs only after all the saves above succeed; an
                // exception in any of them leaves it unrun. The result is true when it affected at
                // least one row.
                return dbHelper.ExecuteIntSQL(sb.ToString()) > 0 ? true : false;
            }
        }

        public void UpdatePeriod(DbHelper db, IHashObject data)
        {
            db.ExecuteNonQueryProcedure("Gp_UpdatePeriod", data);
        }

        [WebMethod]
        public void SaveModfly(DbHelper db, IHashObject data)
        {
            // Rewrites aloneusebsys in the caller's object, from "True" to 1 and anything else to
            // 0; SaveSysData later copies this converted value as it stands.
            data["aloneusebsys"] = data["aloneusebsys"].ToString() == "True" ? 1 : 0;
            db.ExecuteNonQueryProcedure("Gp_UpdateModflyAccount", data);
        }

        /// <summary>
        /// 保存公司基本信息
        /// </summary>
        /// <param name="data"></param>
        [WebMethod]
        [NeedSyncProxy]
        public void SaveCorp(IHashObject data)
        {
            AppUtils.CheckError(UserInfo.UserID != "00001", "对不起！您无权修改公司基本信息！");

            // con is the connection string SaveSysData last built; if SaveCorp is called before
            // SaveSysData on this instance, con is still empty.
            using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(con))
            {
                try
                {
                    HashObject pdata = new HashObject();
                    // Passes TypeID "00000", the same id as the BType row Initialize loads. Some
                    // request keys map to differently named parameters, such as bankandacount to
                    // Account and bwbcodefullname to bwfullname, and the totals, limit and Client
                    // fields are fixed values.
                    pdata["typeId"] = "00000";
                    pdata["usercode"] = data["usercode"];
                    pdata["FullName"] = data["fullname"];
                    pdata["Name"] = string.Empty;
                    pdata["Area"] = string.Empty;
                    pdata["TelAndAddress"] = data["telandaddress"];
                    pdata["Tel1"] = data["tel1"];
                    pdata["PostCode"] = data["postcode"];
                    pdata["person"] = data["person"];
                    pdata["TaxNumber"] = data["taxnumber"];
                    pdata["Bank"] = data["bank"];
                    pdata["Account"] = data["bankandacount"];
                    pdata["ARTotal00"] = 0;
                    pdata["APTotal00"] = 0;
                    pdata["Comment"] = data["comment"];
                    pdata["Client"] = 1;
                    pdata["ARLimit"] = 0;
                    pdata["bwbcode"] = data.GetValue("bwbcode", "");
                    pdata["bwfullname"] = data.GetValue("bwbcodefullname", "");
                    dbHelper.ExecuteNonQueryProcedure("Gp_UpdateB_CORP", pdata);
                    Global.ClearCompanyInfo();
                }
                catch
                {
                    // Any failure, including one from Global.ClearCompanyInfo, is replaced by a
                    // fixed error message through CheckError.
                    AppUtils.CheckError(true, "更新公司基本信息失败，请确认后重试！");
                }
            }


        }

        [WebMethod]
        public int CheckPeriod(string database)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // COUNT(*) returns an int, which the cast unboxes; only rows with Deleted=0 are
                // counted.
                return (int)dbHelper.ExecuteScalerSQL(
                    String.Format(" USE [{0}] SELECT COUNT(*) FROM Ac_Period WHERE Deleted=0", QuoteName(database)));
            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public void SaveSysData(DbHelper db, IHashObject data)
        {
            IHashObject pdata = new HashObject();
            pdata["bwbcode"] = data["bwbcode"];
            pdata["bwbcodefullname"] = data["bwbcodefullname"];
            pdata["fyear"] = data["fyear"];
            pdata["fmonth"] = data["fmonth"];
            pdata["isfreeitem"] = data["isfreeitem"].ToString() == "True" ? 1 : 0;
            pdata["isforeigncurrency"] = data["isforeigncurrency"].ToString() == "True" ? 1 : 0;
            pdata["aloneusebsys"] = data["aloneusebsys"];

            IHashObject pConfigdata = new HashObject();
            pConfigdata["doubleunit"] = data["doubleunit"].ToString() == "True" ? 1 : 0;
            // Builds the connection string from the master string by position: segments 0 to 2 are
            // kept, Initial Catalog is set to dbname, and segment 4 is appended, so segment 3 is
            // dropped. For "A=1;B=2;C=3;Initial Catalog=x;D=4" and dbname y, the result is
            // "A=1;B=2;C=3;Initial Catalog=y;D=4". Fewer than five segments throw.
            string[] tmp = AppUtils.MasterConnectionString.Split(new char[] { ';' });
            StringBuilder conBuilder = new StringBuilder(tmp[0] + ";" + tmp[1] + ";" + tmp[2] + ";");
            DbConnectionStringBuilder.AppendKeyValuePair(conBuilder, "Initial Catalog", data.GetValue<string>("dbname"));
            conBuilder.Append(";" + tmp[4]);
            // Stored in the con field for SaveCorp, which ModflyAccount calls next.
            con = conBuilder.ToString();
         
            using (DbHelper tempdb = TrayAppUtils.CreateDbHelper(con))
            {
                string checkvalue;
                // Settings that GetDefaultValue reads from sysdata are saved with flag 1, while
                // doubleunit, read from Userconfig, is saved in the second loop with flag 0. Every
                // call adds all five parameters again.
                foreach (KeyValuePair<string, object> keysConfig in pdata)
                {
                    checkvalue = keysConfig.Value == null ? "" : keysConfig.Value.ToString();
                    tempdb.AddParameter("@szEtypeid", string.Empty);
                    tempdb.AddParameter("@ConfigName",  keysConfig.Key);
                    tempdb.AddParameter("@value", checkvalue ?? string.Empty);
                    tempdb.AddParameter("@IsAll", string.Empty);
                    tempdb.AddParameter("@flag", 1);
                    tempdb.ExecuteNonQueryProcedure("Web_SaveConfig");
                }
                foreach (KeyValuePair<string, object> keysConfig in pConfigdata)
                {
                    checkvalue = keysConfig.Value == null ? "" : keysConfig.Value.ToString();
                    tempdb.AddParameter("@szEtypeid", string.Empty);
                    tempdb.AddParameter("@ConfigName",  keysConfig.Key);
                    tempdb.AddParameter("@value", checkvalue ?? string.Empty);
                    tempdb.AddParameter("@IsAll", string.Empty);
                    tempdb.AddParameter("@flag", 0);
                    tempdb.ExecuteNonQueryProcedure("Web_SaveConfig");
                }
            }
        }

        /// <summary>
        /// 修改网维云账套版本
        /// </summary>
        /// <param name="Edition"></param>
        /// <param name="dbname"></param>
        private void UpdateEdition(string Edition, string dbname)
        {
            // Maps the edition code to an OffLine value; null, empty or unlisted codes leave it
            // empty. A null Edition is also written as an empty SubValue, because string.Format
            // renders null as empty.
            string offline = "";
            if (Edition != null && Edition != "")
            {
                switch (Edition)
                {
                    case "1": //云入门版
                        offline = "2";
                        break;
                    case "2": //云基础版
                        offline = "5";
                        break;
                    case "5": //云专业版
                        // For code "5", the OffLine value depends on AppUtils.productName, with a
                        // default for any other product.
                        offline = AppUtils.productName == "A8" ? "7" : (AppUtils.productName == "V3" ? "5" : "2");
                        break;
                    case "6": //云专业增强版
                        offline = "9";
                        break;
                }
            }
            using (DbHelper dbHelper = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
            {
                //修改账套标识
                string sql = string.Format(@"use [{0}] UPDATE SysData SET SubValue = '{1}' WHERE SubName = 'Edition';UPDATE SysData1 SET SubValue = '{2}' WHERE SubName = 'OffLine'", QuoteName(dbname), QuoteValue(Edition),offline);
                try
                {
                    dbHelper.ExecuteIntSQL(sql);
                    //修改账套本地缓存
                    SysData.InvalidateCache(dbname);
                    // Both caches are invalidated only after the update succeeds; on failure, the
                    // original message is rethrown in a plain Exception.
                    SysData1.InvalidateCache(dbname);
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
        }


        [WebMethod]
        [NeedSyncProxy]
        public bool ExistAccount(IHashObject pdata)
        {
            return TrayAppUtils.ExistAccount(pdata);
        }

        /// <summary>
        /// Doubles single quotes for values placed inside '...' literals.
        /// </summary>
        private static string QuoteValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Doubles ] for names placed inside [...] identifiers; for example, a]b becomes a]]b.
        /// </summary>
        private static string QuoteName(string name)
        {
            return name == null ? null : name.Replace("]", "]]");
        }
 
        string con = "";
        #endregion
    }
}
