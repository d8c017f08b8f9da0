/*
 * Manages per-employee login time limits in the LoginUserTimeSet table. The page service sets up a
 * paged list of login users. Through LogtinTimeSettingHelper it copies one employee's limits to
 * others. The helper reads, copies, resets and saves limit rows on a DbHelper that the caller
 * provides, and it calls LoginUserTimeUitls.SetUserTimeInfo after each change. The pager source
 * lists active non-POS users and fills in display defaults for users who have no limits.
 */
using System;
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using System.Data.SqlClient;
using CarpaServer.DbPage;
using Galbenia.XiWa.Script;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class UserLoginTimeBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The grid shows 18 rows per page.
            base.Context["pageSize"] = 18;
            base.Context["dataSource"] = new UserLoginTimePagerSource(PageParams);
        }

        /// <summary>
        /// 拷贝指定帐户的时间设置到其他用户
        /// </summary>
        /// <param name="data">源用户(etypeid)与目的用户(typeID)</param>
        [WebMethod]
        public int SaveMultiLevelSettings(HashObject data)
        {
            // typeID holds the target employee ids separated by commas. etypeid is the source
            // employee.
            string[] etypeIDArray = (data["typeID"] as string).Split(',');
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                LogtinTimeSettingHelper ltsHelper = new LogtinTimeSettingHelper(dbHelper);
                ltsHelper.CopyLoginTime(data["etypeid"].ToString(), etypeIDArray);
            }
            finally
            {
                // The helper does not dispose the DbHelper it is given, so this method releases
                // it, even when the copy throws.
                if (dbHelper != null) dbHelper.Dispose();
            }
            // Returns 0 every time it finishes without an exception.
            return 0;
        }
    }

    /// <summary>
    /// Runs every query on the DbHelper passed to the constructor. The caller creates and disposes
    /// that DbHelper.
    /// </summary>
    public class LogtinTimeSettingHelper
    {
        private DbHelper dbHelper;
        public LogtinTimeSettingHelper(DbHelper obj)
        {
            dbHelper = obj;
        }
        /// <summary>
        /// 获取登录时间限制设定
        /// </summary>
        /// <param name="etypeID"></param>
        /// <returns></returns>
        public IHashObjectList GetLoginTimeSetting(string etypeID)
        {
            dbHelper.AddParameter("@etypeID", etypeID);
            // The right join returns the employee row even when no limit row exists. In that case
            // the limit columns are null.
            IHashObjectList list = dbHelper.Select("SELECT b.usercode, b.fullname, a.* FROM loginuserTimeset a right join employee b on a.etypeID = b.typeID WHERE b.typeId =  @etypeID");

            for (int i = 0; i < list.Count; i++)
            {
                // For example, starttime 08:00 and endtime 18:00 give "08:00到18:00". When the
                // values are null the text is just "到".
                list[i]["allowTimeSpan"] = String.Format("{0}到{1}", list[i]["starttime"], list[i]["endtime"]);
                list[i]["denyTimeSpan"] = String.Format("{0}到{1}", list[i]["startdate"], list[i]["enddate"]);
            }
            return list;
        }
        /// <summary>
        /// 拷贝指定帐户的时间设置到其他用户
        /// </summary>
        /// <param name="srcEtypeID">源用户</param>
        /// <param name="destEtyptIDArray">目的用户</param>
        public void CopyLoginTime(string srcEtypeID, string[] destEtyptIDArray)
        {
            dbHelper.AddParameter("etypeID", srcEtypeID);
            // Checks whether the source has any limit rows. This decides between copying and
            // clearing.
            bool exist = dbHelper.SelectFirstRow("SELECT * FROM loginuserTimeset WHERE EtypeId = @etypeID") != null;

            if (exist)
            {
                for (int i = 0; i < destEtyptIDArray.Length; i++)
                {
                    // Skips the source itself, because the DELETE that follows would remove the
                    // rows it is about to copy from.
                    if (destEtyptIDArray[i] == srcEtypeID) continue;
                    dbHelper.AddParameter("@src", srcEtypeID);
                    dbHelper.AddParameter("@dest", destEtyptIDArray[i]);
                    // The target's rows are deleted first, so repeated copies do not pile up. The
                    // INSERT has no column list, so the SELECT must list the columns in the
                    // table's own order.
                    dbHelper.ExecuteNonQuerySQL("DELETE FROM loginuserTimeset WHERE EtypeId = @dest; INSERT INTO loginuserTimeset SELECT @dest AS EtypeId,StartTime,EndTime, Mon,Tue,Wed,Thu,Fri,Sat,Sun,StartDate,EndDate,Etype FROM loginuserTimeset WHERE EtypeId = @src");
                    LoginUserTimeUitls.SetUserTimeInfo(destEtyptIDArray[i]);
                }
            }
            else
            {
                // When the source has no limits, each target's rows are deleted, so the targets
                // also end up with none.
                for (int i = 0; i < destEtyptIDArray.Length; i++)
                {
                    dbHelper.AddParameter("@dest", destEtyptIDArray[i]);
                    dbHelper.ExecuteNonQuerySQL("DELETE FROM loginuserTimeset WHERE EtypeId = @dest");
                    LoginUserTimeUitls.SetUserTimeInfo(destEtyptIDArray[i]);
                }
            }
        }
        /// <summary>
        /// 增加默认设置(对于没有设置任何登录时间限制的用户而言，他的默认设置为任何时间均可登录)
        /// </summary>
        /// <remarks>
        /// 覆盖原有登录时间设置
        /// </remarks>
        /// <param name="etypeID"></param>
        public void AddDefaultSetting(string etypeID)
        {
            dbHelper.AddParameter("@etypeID", etypeID);
            // Replaces any existing rows with a single row for 00:00 to 24:00 with every weekday
            // flag set to 0. startdate and enddate are left unset.
            dbHelper.ExecuteNonQuerySQL("DELETE FROM LoginUserTimeSet WHERE EtypeId = @etypeID;INSERT INTO LoginUserTimeSet (etypeid, starttime, endtime, mon, Tue, Wed, Thu, Fri, Sat, Sun) VALUES(@etypeID, '00:00', '24:00', 0, 0, 0, 0, 0, 0, 0)");
        }

        /// <summary>
        /// 保存登录设定
        /// </summary>
        /// <param name="data"></param>
        /// <remarks>
        /// 首先删除原有设置, 再插入新的设置
        /// </remarks>
        public void SaveSettings(HashObject data)
        {
            dbHelper.AddParameter("@startTime", data["starttime"]);
            dbHelper.AddParameter("@endTime", data["endtime"]);
            dbHelper.AddParameter("@mon", data["mon"]);
            dbHelper.AddParameter("@tue", data["tue"]);
            dbHelper.AddParameter("@wed", data["wed"]);
            dbHelper.AddParameter("@thu", data["thu"]);
            dbHelper.AddParameter("@fri", data["fri"]);
            dbHelper.AddParameter("@sat", data["sat"]);
            dbHelper.AddParameter("@sun", data["sun"]);
            dbHelper.AddParameter("@startDate", data["startdate"]);
            dbHelper.AddParameter("@endDate", data["enddate"]);
            dbHelper.AddParameter("@etypeID", data["typeid"]);
            dbHelper.AddParameter("@etype", data["etype"]);

            // Deletes the old rows and then inserts by position, so the thirteen values must
            // follow the table's column order, with etypeID first and etype last.
            dbHelper.ExecuteNonQuerySQL("DELETE FROM LoginUserTimeSet WHERE EtypeId = @etypeID;INSERT INTO LoginUserTimeSet VALUES(@etypeID, @startTime, @endTime, @mon,  @tue, @wed, @thu, @fri, @sat, @sun, @startDate, @endDate,@etype)");
            LoginUserTimeUitls.SetUserTimeInfo(data["typeid"].ToString());
        }
    }

    [Serializable]
    public class UserLoginTimePagerSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Keeps the page parameters, so DoQuery can filter on usercode and fullname when the page
        /// is loaded.
        /// </summary>
        public UserLoginTimePagerSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // A missing key becomes "%%", which matches any non-null UserCode. Given "ab", the
            // pattern is "%ab%".
            dbHelper.AddParameter("@userCode", String.Format("%{0}%", queryParams.ContainsKey("usercode") ? queryParams["usercode"] : string.Empty));
            dbHelper.AddParameter("@fullName", String.Format("%{0}%", queryParams.ContainsKey("fullname") ? queryParams["fullname"] : string.Empty));
            System.Data.DataTable dt =
                dbHelper.ExecuteSQL("SELECT Lo.EtypeId AS typeId,L.*,E.UserCode,E.FullName " +
                                    " FROM LoginUser Lo LEFT JOIN Employee E On Lo.EtypeId=E.typeId " +
                                    " LEFT JOIN LoginUserTimeSet L ON Lo.EtypeId=L.EtypeId " +
                                    " WHERE   Lo.EtypeId <> '00000' AND e.deleted=0 AND E.stop = 0 AND Lo.ispos = 0 AND E.UserCode LIKE @userCode AND E.FullName LIKE @fullName");
            // These display columns are filled in per row below, because the query does not return
            // them.
            dt.Columns.Add("allowTimeSpan", typeof(string));
            dt.Columns.Add("denyTimeSpan", typeof(string));
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Users with no limit row get nulls from the left join. Their weekday flags are
                // shown as "0".
                if (dt.Rows[i]["mon"].ToString() == string.Empty)
                    dt.Rows[i]["mon"] = "0";
                if (dt.Rows[i]["tue"].ToString() == string.Empty)
                    dt.Rows[i]["tue"] = "0";
                if (dt.Rows[i]["wed"].ToString() == string.Empty)
                    dt.Rows[i]["wed"] = "0";
                if (dt.Rows[i]["thu"].ToString() == string.Empty)
                    dt.Rows[i]["thu"] = "0";
                if (dt.Rows[i]["fri"].ToString() == string.Empty)
                    dt.Rows[i]["fri"] = "0";
                if (dt.Rows[i]["sat"].ToString() == string.Empty)
                    dt.Rows[i]["sat"] = "0";
                if (dt.Rows[i]["sun"].ToString() == string.Empty)
                    dt.Rows[i]["sun"] = "0";
                if (dt.Rows[i]["starttime"] == null)
                    dt.Rows[i]["starttime"] = string.Empty;
                if (dt.Rows[i]["endtime"] == null)
                    dt.Rows[i]["endtime"] = string.Empty;

                // A database null reads as an empty string, so a user without limits shows 00:00
                // to 24:00, which matches the default that AddDefaultSetting writes.
                dt.Rows[i]["starttime"] = (dt.Rows[i]["starttime"].ToString().Length == 0 ? "00:00" : dt.Rows[i]["starttime"].ToString());
                dt.Rows[i]["endtime"] = (dt.Rows[i]["endtime"].ToString().Length == 0 ? "24:00" : dt.Rows[i]["endtime"].ToString());
                dt.Rows[i]["allowTimeSpan"] = String.Format("{0}到{1}", dt.Rows[i]["starttime"], dt.Rows[i]["endtime"]);
                // Built the same way as in GetLoginTimeSetting. With no dates set, this gives just
                // "到".
                dt.Rows[i]["denyTimeSpan"] = String.Format("{0}到{1}", dt.Rows[i]["startdate"], dt.Rows[i]["enddate"]);
            }
            return dt;
        }
    }
}
